/*
 * Tree node for getPaths, pairing a vertex with its child nodes one hop further on; the
 * one-argument constructor starts with an empty child list.
 */
using System.Collections.Generic;

namespace TemporalGraphs
{
    class Path
    {
        public Vertex vertex { get; set; }
        public List<Path> paths { get; set; }

        public Path(Vertex vertex, List<Path> paths)
        {
            this.vertex = vertex;
            this.paths = paths;
        }

        public Path(Vertex vertex)
        {
            this.vertex = vertex;
            paths = new List<Path>();
        }
    }
}
