/*
 * Checks RouteFind on small graphs built from "From To Dist" strings: choosing the shortest path,
 * walking links backwards only when way is true, rejecting bad input, unreachable goals, a start
 * equal to the goal, and distance sums past Int32.MaxValue. Find fills the parallel arrays and
 * seeds the outputs with sentinels, so each test can see what RouteFind wrote.
 */
namespace ShortestRoute.Tests
{
    using Xunit;

    public class RouteFindTests
    {
        /// <summary>
        /// Assert.Same against this array shows that route was never reassigned.
        /// </summary>
        private static readonly string[] Untouched = { "untouched" };

        // Calls RouteFind as a caller does, with links given as "From To Dist" strings.
        private static string[] Find(string[] links, long aCnt, bool way, string start, string goal, out long rCnt, out long tDist)
        {
            string[] fnode = new string[links.Length];
            string[] tnode = new string[links.Length];
            long[] dist = new long[links.Length];
            for (int i = 0; i < links.Length; i++)
            {
                // Splitting on single spaces turns "A  3" into an empty To node with Dist 3, which
                // the rejection test relies on.
                string[] parts = links[i].Split(' ');
                fnode[i] = parts[0];
                tnode[i] = parts[1];
                dist[i] = long.Parse(parts[2]);
            }
            string[] route = Untouched;
            // The -1 seeds mean an expected zero proves RouteFind set rCnt and tDist itself.
            rCnt = -1L;
            tDist = -1L;
            new ShortestRoute().RouteFind(ref fnode, ref tnode, ref dist, aCnt, way, start, goal, ref route, ref rCnt, ref tDist);
            return route;
        }

        [Fact]
        public void OneWayTakesTheShorterTwoHopPath()
        {
            // A-B-C-D costs 3+4+1 = 8, against 10+1 = 11 via A-C, and the four stops count both
            // start and goal.
            string[] route = Find(new[] { "A B 3", "B C 4", "A C 10", "C D 1" }, 4, false, "A", "D", out long rCnt, out long tDist);
            Assert.Equal(new[] { "A", "B", "C", "D" }, route);
            Assert.Equal(4L, rCnt);
            Assert.Equal(8L, tDist);
        }

        [Fact]
        public void TwoWayWalksLinksBackwardsOnlyWhenWayIsTrue()
        {
            string[] links = { "A B 5", "C B 2" };
            // With way true, link "C B 2" is walked from B to C, giving 5 + 2 = 7; with way false,
            // A cannot reach C.
            string[] route = Find(links, 2, true, "A", "C", out long rCnt, out long tDist);
            Assert.Equal(new[] { "A", "B", "C" }, route);
            Assert.Equal(3L, rCnt);
            Assert.Equal(7L, tDist);

            Find(links, 2, false, "A", "C", out rCnt, out tDist);
            Assert.Equal(0L, rCnt);
        }

        /// <summary>
        /// The cases are an empty To node, a negative distance, and an aCnt of 2 with only one
        /// link.
        /// </summary>
        [Theory]
        [InlineData("A  3", 1)]
        [InlineData("A B -1", 1)]
        [InlineData("A B 3", 2)]
        public void RejectedInputGivesNoRoute(string link, long aCnt)
        {
            string[] route = Find(new[] { link }, aCnt, false, "A", "B", out long rCnt, out long tDist);
            Assert.Same(Untouched, route);
            Assert.Equal(0L, rCnt);
            Assert.Equal(0L, tDist);
        }

        [Theory]
        [InlineData("B", "C")]
        [InlineData("A", "D")]
        public void UnreachableGoalGivesNoRoute(string start, string goal)
        {
            Find(new[] { "A B 1", "C D 1" }, 2, false, start, goal, out long rCnt, out long tDist);
            Assert.Equal(0L, rCnt);
        }

        [Fact]
        public void StartEqualToGoalIsOneStop()
        {
            string[] route = Find(new[] { "A B 1", "B A 1" }, 2, false, "A", "A", out long rCnt, out long tDist);
            Assert.Equal(new[] { "A" }, route);
            Assert.Equal(1L, rCnt);
            Assert.Equal(0L, tDist);
        }

        [Fact]
        public void TotalDistancePastIntMaxValueDoesNotOverflow()
        {
            // Each distance fits in an int, but their sum of 4000000000 exceeds Int32.MaxValue of
            // 2147483647.
            string[] links = { "A B 2000000000", "B C 2000000000" };
            string[] route = Find(links, 2, false, "A", "C", out long rCnt, out long tDist);
            Assert.Equal(new[] { "A", "B", "C" }, route);
            Assert.Equal(3L, rCnt);
            Assert.Equal(4000000000L, tDist);

            route = Find(links, 2, true, "C", "A", out rCnt, out tDist);
            Assert.Equal(new[] { "C", "B", "A" }, route);
            Assert.Equal(4000000000L, tDist);
        }
    }
}
