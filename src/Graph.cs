/*
 * Builds a complete undirected graph of numbered vertices, labels its edges and enumerates short
 * routes between two vertices. getPaths expands the neighbour lists from GetNeighbours into a tree
 * of Path nodes four hops deep. It then copies that tree into a trimmed one without hops that
 * return to the source or the first hop. GetLabelPaths walks the trimmed tree and uses
 * GetSharedEdge to turn each route into the labels of its edges. RemoveEdge and AddEdge change the
 * Edges list that both methods read, so routes reflect the edges present at the time of the call.
 */
using System.Collections.Generic;

using System.Linq;


namespace TemporalGraphs
{
    class Graph
    {
        public List<Vertex> Vertices { get; set; }

        public List<Edge> Edges { get; set; }

        public Graph() { }

        /// <summary>
        /// Vertex ids run from 0 to numberOfVertices − 1, and every pair is joined once, so n
        /// vertices give n(n−1)/2 edges.
        /// </summary>
        public Graph(int numberOfVertices)
        {
            Vertices = PopulateVertices(numberOfVertices);
            Edges = PopulateEdges(Vertices);
        }

        private List<Vertex> PopulateVertices(int numberOfVertices)
        {
            var vertices = new List<Vertex>();
            for (var i = 0; i < numberOfVertices; i++)
            {
                vertices.Add(new Vertex(i));
            }

            return vertices;

        }

        private List<Edge> PopulateEdges(List<Vertex> vertices)
        {
            var edgeCounter = 0;
            var edges = new List<Edge>();

            foreach (var vertexA in vertices)
            {
                foreach (var vertexB in vertices)
                {
                    if (vertexA.Id == vertexB.Id)
                    {
                        continue;
                    }

                    var edgeExists = false;

                    // Skips the pair when its reverse orientation was already added, so each
                    // unordered pair appears once with the earlier vertex as VertexA. Four
                    // vertices give ids 0 to 5 on (0,1), (0,2), (0,3), (1,2), (1,3), (2,3).
                    foreach (var edge in edges.Where(
                        edge => edge.VertexB.Id.Equals(vertexA.Id) && edge.VertexA.Id.Equals(vertexB.Id)))
                    {
                        edgeExists = true;
                    }

                    if (!edgeExists)
                    {
                        edges.Add(new Edge(vertexA, vertexB, edgeCounter));
                        edgeCounter++;
                    }
                }
            }

            return edges;
        }

        /// <summary>
        /// Assigns labels to the edges
        /// </summary>
        internal void AssignLabelsToEdges(int[] setOfLabels)
        {
            // Label i goes to the edge at list position i, so setOfLabels needs at least
            // Edges.Count entries; in a graph from Graph(int) that position equals the edge id.
            for (var i = 0; i < Edges.Count; i++)
            {
                Edges[i].Label = setOfLabels[i];
            }
        }

        /// <summary>
        /// Makes new Edges and Vertices lists that hold the same Edge and Vertex objects, so labels
        /// are shared with the original, but adding or removing edges in one list leaves the other
        /// as it was.
        /// </summary>
        internal Graph GetCopy()
        {
            var graphCopy = new Graph
            {
                Edges = CloneEdges(),
                Vertices = CloneVertices()
            };

            return graphCopy;
        }

        private List<Edge> CloneEdges()
        {
            var edges = new Edge[Edges.Count];
            Edges.CopyTo(edges);
            var edgesCopy = edges.ToList();
            return edgesCopy;
        }

        private List<Vertex> CloneVertices()
        {
            var vertices = new Vertex[Vertices.Count];
            Vertices.CopyTo(vertices);

            var verticesCopy = vertices.ToList();
            return verticesCopy;
        }

        /// <summary>
        /// Each call makes new Path nodes, one per incident edge, each with an empty child list, so
        /// the tree built in getPaths shares no nodes.
        /// </summary>
        internal List<Path> GetNeighbours(Vertex vertex)
        {
            var neighbours = new List<Path>();

            foreach (var edge in Edges)
            {
                if (edge.VertexA.Id.Equals(vertex.Id))
                {
                    neighbours.Add(new Path(edge.VertexB));
                }
                else if (edge.VertexB.Id.Equals(vertex.Id))
                {
                    neighbours.Add(new Path(edge.VertexA));
                }
            }

            return neighbours;
        }

        /// <summary>
        /// Scans Edges in order and matches either orientation, so (U, V) and (V, U) find the same
        /// edge; returns null when the pair has no edge.
        /// </summary>
        internal Edge GetSharedEdge(Vertex vertexU, Vertex vertexV)
        {
            foreach (var edge in Edges)
            {
                if (edge.VertexA.Id.Equals(vertexU.Id) && edge.VertexB.Id.Equals(vertexV.Id))
                {
                    return edge;
                }

                if (edge.VertexB.Id.Equals(vertexU.Id) && edge.VertexA.Id.Equals(vertexV.Id))
                {
                    return edge;
                }
            }

            return null;
        }


        internal void RemoveEdge(Edge removedEdge)
        {
            Edges.Remove(removedEdge);
        }

        internal void AddEdge(Edge addedEdge)
        {
            Edges.Add(addedEdge);
        }

        internal List<Path> getPaths(Vertex source, Vertex target)
        {
            var path = GetNeighbours(source);

            // Three passes grow the tree one level each, excluding no vertex, so in a complete
            // four-vertex graph every node gets three children.
            foreach (var neighbour in path)
            {
                neighbour.paths.AddRange(GetNeighbours(neighbour.vertex));
            }
            foreach (var neighbour in path)
            {
                foreach (var neighbour2 in neighbour.paths)
                {
                    neighbour2.paths.AddRange(GetNeighbours(neighbour2.vertex));
                }
            }
            foreach (var neighbour in path)
            {
                foreach (var neighbour2 in neighbour.paths)
                {
                    foreach (var neighbour3 in neighbour2.paths)
                    {
                        neighbour3.paths.AddRange(GetNeighbours(neighbour3.vertex));
                    }
                }
            }

            var allPaths = new List<Path>();
            var pathNumber = 0;

            // Copies the tree into allPaths with fresh nodes, dropping third and fourth hops that
            // return to the first hop or the source, and all fourth hops under a third hop that is
            // already the target.
            foreach (var neighbour in path)
            {
                allPaths.Add(new Path(neighbour.vertex));

                var subPathNumber = 0;

                foreach (var subPath in neighbour.paths)
                {
                    // Second hops are copied without filtering, so the source itself can appear
                    // here; GetLabelPaths skips it.
                    allPaths.ElementAt(pathNumber).paths.Add(new Path(subPath.vertex));

                    // Counts only the third hops actually added, since the skips continue before
                    // the increment, so ElementAt(subSubPathNumber) addresses the node just added.
                    var subSubPathNumber = 0;

                    foreach (var subsubpath in subPath.paths)
                    {
                        if (neighbour.vertex.Id.Equals(subsubpath.vertex.Id))
                        {
                            continue;
                        }

                        if (subsubpath.vertex.Id.Equals(source.Id))
                        {
                            continue;
                        }

                        allPaths.ElementAt(pathNumber).paths.ElementAt(subPathNumber).paths.Add(new Path(subsubpath.vertex));

                        foreach (var subsubsubpath in subsubpath.paths)
                        {
                            if (neighbour.vertex.Id.Equals(subsubsubpath.vertex.Id))
                            {
                                continue;
                            }

                            if (subsubsubpath.vertex.Id.Equals(source.Id))
                            {
                                continue;
                            }

                            if (subsubpath.vertex.Id.Equals(target.Id))
                            {
                                continue;
                            }

                            allPaths.ElementAt(pathNumber).paths.ElementAt(subPathNumber).paths
                                .ElementAt(subSubPathNumber).paths.Add(new Path(subsubsubpath.vertex));
                        }

                        subSubPathNumber++;
                    }

                    subPathNumber++;
                }

                pathNumber++;
            }

            return allPaths;

        }

        /// <summary>
        /// Turns the tree into label lists: each route starts with the source-to-first-hop edge
        /// label, then the next hop's label, then the label of a third hop into target.
        /// </summary>
        internal List<List<List<int>>> GetLabelPaths(Vertex source, Vertex target, List<Path> paths)
        {
            // One inner list per first hop, each holding one label list per second hop.
            var labelPaths = new List<List<List<int>>>();

            foreach (var path in paths)
            {
                var labelPath = new List<List<int>>();

                foreach (var subPath in path.paths)
                {
                    // A second hop that repeats the first hop or returns to the source is not a
                    // route and gets no label list.
                    if (path.vertex.Id.Equals(subPath.vertex.Id))
                    {
                        continue;
                    }
                    if (subPath.vertex.Id.Equals(source.Id))
                    {
                        continue;
                    }

                    var labelSubPath = new List<int>();

                    // When the tree was built from this graph's current edges, both lookups find
                    // an edge, so every list starts with the labels of its first two edges.
                    labelSubPath.Add(GetSharedEdge(source, path.vertex).Label);
                    labelSubPath.Add(GetSharedEdge(path.vertex, subPath.vertex).Label);

                    foreach (var subsubPath in subPath.paths)
                    {
                        if (path.vertex.Id.Equals(subsubPath.vertex.Id))
                        {
                            continue;
                        }
                        if (subsubPath.vertex.Id.Equals(source.Id))
                        {
                            continue;
                        }
                        // When the second hop is already the target the list keeps two labels,
                        // e.g. labels 3 and 5 give [3, 5].
                        if (subPath.vertex.Id.Equals(target.Id))
                        {
                            continue;
                        }
                        // Only the third hop into target ends a route; others would merge into it.
                        if (!subsubPath.vertex.Id.Equals(target.Id))
                        {
                            continue;
                        }

                        // A route that reaches the target on its third hop gets a third label,
                        // e.g. [2, 4, 6].
                        labelSubPath.Add(GetSharedEdge(subPath.vertex, subsubPath.vertex).Label);
                    }

                    labelPath.Add(labelSubPath);
                }

                labelPaths.Add(labelPath);
            }
            return labelPaths;
        }
    }
}
