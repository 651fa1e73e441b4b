/*
 * Carries only an integer id, and the other classes compare vertices by this id.
 */
namespace TemporalGraphs
{
    class Vertex
    {
        public int Id { get; set; }

        public Vertex(int id)
        {
            Id = id;
        }
    }
}
