/*
 * Runs the route finder three times on one four-link sample graph and prints each result. The runs
 * are A to D, then D to A with way false, then D to A with way true, so the effect of the
 * direction flag shows side by side.
 */
namespace Example
{
    using System;

    internal static class Program
    {
        private static void Main()
        {
            string[] fnode = { "A", "B", "A", "C" };
            string[] tnode = { "B", "C", "C", "D" };
            long[] dist = { 3L, 4L, 10L, 1L };
            Show(ref fnode, ref tnode, ref dist, false, "A", "D");
            Show(ref fnode, ref tnode, ref dist, false, "D", "A");
            Show(ref fnode, ref tnode, ref dist, true, "D", "A");
        }

        private static void Show(ref string[] fnode, ref string[] tnode, ref long[] dist, bool way, string start, string goal)
        {
            string[] route = null;
            long rCnt = 0L;
            long tDist = 0L;
            // fnode.Length is passed as the link count, so every link in the arrays is searched,
            // and a zero rCnt is printed as no route.
            new ShortestRoute.ShortestRoute().RouteFind(ref fnode, ref tnode, ref dist, fnode.Length, way, start, goal, ref route, ref rCnt, ref tDist);
            Console.WriteLine("{0} to {1}, Way {2}: {3}", start, goal, way,
                rCnt == 0L ? "no route" : string.Format("{0} ({1} stops, distance {2})", string.Join(" ", route), rCnt, tDist));
        }
    }
}
