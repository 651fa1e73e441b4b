/*
 * Holds an undirected edge between two vertices, with a numeric id and a label that stays 0 until
 * assigned.
 */
namespace TemporalGraphs
{
    class Edge
    {
        public Vertex VertexA { get; set; }
       
        public Vertex VertexB { get; set; }
       
        public int Id { get; set; }

        public int Label { get; set; }

        public Edge(Vertex vertexA, Vertex vertexB, int id)
        {
            VertexA = vertexA;
            VertexB = vertexB;
            Id = id;
            
        }
    }
}
