/*
 * Runs the edge-removal search once for every ordering of six labels on a complete four-vertex
 * graph and logs each result. Main sets up tracing and builds the graph once. Then, for each
 * permutation, it assigns the labels, prints the edges, runs Algorithm and reports which edge
 * could be removed. Trace output goes to a log file on the desktop and to the console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TemporalGraphs
{
    class Program
    {
        /// <summary>
        /// Six labels match the six edges of the complete four-vertex graph, and permuting all six
        /// gives 6! = 720 orderings.
        /// </summary>
        private static readonly int[] Labels = {1, 2, 3, 4, 5, 6};
        private const int NumberOfVertices = 4;

        private static void Main(string[] args)
        {
            InitiateTracer();

            var graph = new Graph(NumberOfVertices);

            var permutations = GeneratePermutationsOfLabels(Labels, Labels.Count());

            var currentPermutation = 1;
            foreach (var permutation in permutations)
            {
                // Overwrites the labels on the same graph each round; Algorithm removes edges only
                // from its own copy of the edge list.
                graph.AssignLabelsToEdges(permutation.ToArray());

                Trace.WriteLine("===============================");
                Trace.WriteLine("|       PERMUTATION " + currentPermutation + "       |");
                Trace.WriteLine("===============================");

                PrintOutEdges(graph.Edges);

                Trace.WriteLine("===============================");

                var algorithm = new Algorithm(graph);

                var removedEdge = algorithm.SuccessfullyRemovedEdge;

                // SuccessfullyRemovedEdge is null when no edge passed, so reading Id throws and
                // the catch logs the failure and waits for Enter before moving on.
                try
                {
                    Trace.WriteLine("| Successfully Removed Edge " + removedEdge.Id + " |");
                }
                catch (Exception)
                {
                    Trace.WriteLine("| Unsuccessfully Removed Edge |");
                    Console.ReadLine();
                }

                Trace.WriteLine("===============================");

                currentPermutation++;
            }

            Console.ReadLine();
        }

        private static IEnumerable<IEnumerable<T>> GeneratePermutationsOfLabels<T>(IEnumerable<T> labels, int count)
        {

            return PermutationUtilities.Permute(labels, count);

        }

        private static void PrintOutEdges(IEnumerable<Edge> edges)
        {
            foreach (var edge in edges)
            {
                Trace.WriteLine("|  Edge " + edge.Id + " (V" + edge.VertexA.Id + ", V" + edge.VertexB.Id + ") : Label " +
                                edge.Label + "  |");
            }
        }

        private static void InitiateTracer()
        {
            // Removes the default listener so output goes only to the two listeners added below.
            Trace.Listeners.Clear();

            var desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            var fileTraceListener = new TextWriterTraceListener(System.IO.Path.Combine(desktopFolder, "temporal_graphs_log.txt"))
            {
                Name = "TextLogger",
                TraceOutputOptions = TraceOptions.ThreadId | TraceOptions.DateTime
            };

            var consoleTraceListener = new ConsoleTraceListener(false)
            {
                TraceOutputOptions = TraceOptions.DateTime
            };

            Trace.Listeners.Add(fileTraceListener);
            Trace.Listeners.Add(consoleTraceListener);

            // Flushes after every write, so the log file holds every line written so far even if
            // the run is stopped part way.
            Trace.AutoFlush = true;
        }
    }
}
