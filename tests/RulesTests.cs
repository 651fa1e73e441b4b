/*
 * Checks single rules of the graph, the edge-removal algorithm and the permutation helper on small
 * inputs.
 */
using System.Linq;
using Xunit;

namespace TemporalGraphs.Tests
{
    public class RulesTests
    {
        [Fact]
        public void TriangleHasNoRemovableEdge()
        {
            var graph = new Graph(3);
            graph.AssignLabelsToEdges(new[] { 1, 2, 3 });

            // With three vertices labelled 1, 2, 3 no edge can be removed, so the property stays
            // null.
            Assert.Null(new Algorithm(graph).SuccessfullyRemovedEdge);
        }

        [Fact]
        public void ThreeHopJourneyIsFoundWhenTheSecondHopHasSeveralThirdHops()
        {
            // Without edge 0-1: 0-2-1 rises (1, 2) and 1-0 only rises as 1-2-3-0 (2, 3, 4).
            var graph = new Graph(5);
            graph.AssignLabelsToEdges(new[] { 8, 1, 4, 6, 2, 5, 7, 3, 9, 10 });

            Assert.Equal(0, new Algorithm(graph).SuccessfullyRemovedEdge.Id);
        }

        [Fact]
        public void AlgorithmLeavesTheCallersEdgesAsTheyWere()
        {
            var graph = new Graph(4);
            graph.AssignLabelsToEdges(new[] { 6, 5, 4, 3, 2, 1 });
            // The snapshot lets the comparison catch any reordering or replacement in the graph's
            // edges.
            var edgesBefore = graph.Edges.ToList();

            new Algorithm(graph);

            Assert.Equal(edgesBefore, graph.Edges);
        }

        [Fact]
        public void CompleteGraphOnFourVerticesHasOneEdgePerVertexPair()
        {
            var edges = new Graph(4).Edges;

            Assert.Equal(Enumerable.Range(0, 6), edges.Select(edge => edge.Id));
            // Ordering endpoints by min and max counts (a, b) and (b, a) once, so six pairs means
            // 4·3/2 with no duplicate.
            Assert.Equal(6, edges.Select(edge => (System.Math.Min(edge.VertexA.Id, edge.VertexB.Id),
                System.Math.Max(edge.VertexA.Id, edge.VertexB.Id))).Distinct().Count());
        }

        [Fact]
        public void PermuteGivesEveryOrderingAndCountsEqualItemsByPosition()
        {
            var orderings = PermutationUtilities.Permute(new[] { 1, 2, 3, 4, 5, 6 }, 6)
                .Select(ordering => string.Join(",", ordering)).ToList();

            Assert.Equal(720, orderings.Count);
            Assert.Equal(720, orderings.Distinct().Count());
            // Equal items still give two orderings, since positions are permuted and duplicates
            // are not merged.
            Assert.Equal(2, PermutationUtilities.Permute(new[] { 7, 7 }, 2).Count());
        }
    }
}
