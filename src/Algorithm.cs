/*
 * Searches a labelled graph for the first edge that can be removed while its two endpoints still
 * have, in each direction, a route whose edge labels strictly increase. The constructor works on a
 * copy of the graph and takes edges in list order. For each one it removes the edge and calls
 * FindTemporalJourney, which builds routes with Graph.getPaths, turns them into label lists with
 * GetLabelPaths, tests them with checkPaths and then puts the edge back. The first edge that
 * passes ends the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TemporalGraphs
{
    class Algorithm
    {
        /// <summary>
        /// Stays null when no edge passes the check.
        /// </summary>
        public Edge SuccessfullyRemovedEdge { get; set; }

        public Algorithm(Graph graph)
        {
            // The copy has its own edge list, so removing and re-adding edges leaves the caller's
            // list unchanged, while the Edge objects and their labels are shared.
            var graphCopy = graph.GetCopy();

            var edges = new Edge[graphCopy.Edges.Count];
            graphCopy.Edges.CopyTo(edges); 

            // Separate work list of edges still to try, because the copy's own list changes order
            // as each tested edge is appended back at its end.
            var edgesCopy = edges.ToList();
            var condition = false;

            while (!condition && edgesCopy.Count != 0)
            {
                var edge = edgesCopy.First();

                edgesCopy.Remove(edge);
                graphCopy.RemoveEdge(edge);

                Console.WriteLine("|-----------------------------|");
                Console.WriteLine("| Checking edge " + edge.Id + ":            |");

                if (FindTemporalJourney(graphCopy, edge))
                {
                    condition = true;
                    SuccessfullyRemovedEdge = edge;
                }
            }
        }

        private bool FindTemporalJourney(Graph graph, Edge removedEdge)
        {
            var vertexA = removedEdge.VertexA;
            var vertexB = removedEdge.VertexB;

            var pathsVerticeAtoVerticeB = graph.getPaths(vertexA, vertexB);
            var pathsVerticeBtoVerticeA = graph.getPaths(vertexB, vertexA);

            var labelPathsVerticeAtoVerticeB = graph.GetLabelPaths(vertexA, vertexB, pathsVerticeAtoVerticeB);
            var labelPathsVerticeBtoVerticeA = graph.GetLabelPaths(vertexB, vertexA, pathsVerticeBtoVerticeA);

            var pathsVerticeAChecked = checkPaths(labelPathsVerticeAtoVerticeB);
            var pathsVerticeBChecked = false;

            // Routes from B back to A are only tested when the A-to-B check passed.
            if (pathsVerticeAChecked)
            {
                pathsVerticeBChecked = checkPaths(labelPathsVerticeBtoVerticeA);
            }

            // Restores the edge before returning, so each test runs with exactly one edge missing.
            graph.AddEdge(removedEdge);

            return pathsVerticeAChecked && pathsVerticeBChecked;
        }

        /// <summary>
        /// A two-label list passes when its labels strictly increase, a three-label list when all
        /// three do, e.g. [2, 5, 6]; the first passing list returns true.
        /// </summary>
        private bool checkPaths(List<List<List<int>>> labelPaths)
        {
            foreach (var path in labelPaths)
            {
                foreach (var subPath in path)
                {
                    if (subPath.Count == 2)
                    {
                        if (subPath[0] >= subPath[1])
                        {
                            continue;
                        }

                        return true;
                    }

                    if (subPath.Count == 3 && (subPath[0] < subPath[1] && subPath[1] < subPath[2]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
