/*
 * Finds the route of least total distance between two named nodes in a graph given as parallel
 * arrays of arcs (from-name, to-name, non-negative distance), using a Dijkstra-style search.
 * RouteFind first checks the arcs and the endpoints, then gathers every distinct node name into a
 * table whose index keys the parallel per-node arrays. It grows a settled set from Start by
 * repeatedly taking the nearest tentative node, and stops when Goal is the nearest one. It then
 * walks predecessor names back from Goal and returns the route in Start-to-Goal order through the
 * ref parameters; with Way true each arc may also be travelled from its to-node to its from-node
 * at the same distance.
 */
namespace ShortestRoute
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;

    /// <summary>
    /// Has no fields, so nothing is kept between calls to RouteFind.
    /// </summary>
    public class ShortestRoute
    {
        /// <summary>
        /// Arcs are read from indexes 0 to ACnt-1 of Fnode, Tnode and Dist. On success Route holds
        /// the node names from Start to Goal, RCnt their count and TDist the summed distance. Names
        /// match case-sensitively, because CompareString is called with text comparison off.
        /// </summary>
        public void RouteFind(ref string[] Fnode, ref string[] Tnode, ref long[] Dist, long ACnt, bool Way, string Start, string Goal, ref string[] Route, ref long RCnt, ref long TDist)
        {
            // Reset first so that every early return reports RCnt 0 and TDist 0; Route is left as
            // passed in on those exits.
            RCnt = 0L;
            TDist = 0L;
            if (ACnt <= 0L)
            {
                return;
            }
            long lastArc = checked(ACnt - 1L);
            // One arc with an empty name (CompareString treats null as empty) or a negative
            // distance rejects the whole input, since negative distances would break the rule that
            // a settled node's distance is final. An index exception from arrays shorter than
            // ACnt, or an overflow from an index past int range, is caught and also ends the call
            // with the empty result.
            try
            {
                for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
                {
                    if (Operators.CompareString(Fnode[checked((int)arc)], "", false) == 0)
                    {
                        return;
                    }
                    if (Operators.CompareString(Tnode[checked((int)arc)], "", false) == 0)
                    {
                        return;
                    }
                    if (Dist[checked((int)arc)] < 0L)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return;
            }
            bool found = false;
            // Start must be the from-node of some arc, or with Way true either end of one, since
            // otherwise no arc can leave it.
            for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
            {
                if (Operators.CompareString(Fnode[checked((int)arc)], Start, false) == 0)
                {
                    found = true;
                    break;
                }
                if (Way && (Operators.CompareString(Tnode[checked((int)arc)], Start, false) == 0))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return;
            }
            found = false;
            // Goal must likewise be some arc's to-node, or with Way true either end of one.
            for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
            {
                if (Operators.CompareString(Tnode[checked((int)arc)], Goal, false) == 0)
                {
                    found = true;
                    break;
                }
                if (Way && (Operators.CompareString(Fnode[checked((int)arc)], Goal, false) == 0))
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                return;
            }
            // Equal endpoints give the one-node route with TDist 0. Because the two checks above
            // run first, with Way false the name must appear both as a from-node and as a to-node
            // for this case to be reached.
            if (0 == Operators.CompareString(Start, Goal, false))
            {
                Route = new string[] { Goal };
                RCnt = 1L;
                return;
            }
            // nodeTable gets every distinct name, from-nodes first in arc order and then to-nodes
            // not yet seen, grown one slot at a time by CopyArray, which keeps the earlier
            // entries. For arcs A->B, B->C, A->C it becomes A, B, C.
            long cnt = 0L;
            string[] nodeTable = null;
            for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
            {
                found = false;
                if (cnt > 0L)
                {
                    for (long node = 0L; node <= checked(cnt - 1L); node = checked(node + 1L))
                    {
                        if (0 == Operators.CompareString(Fnode[checked((int)arc)], nodeTable[checked((int)node)], false))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    cnt = checked(cnt + 1L);
                    nodeTable = (string[])
                        Utils.CopyArray(nodeTable, new string[checked((int)(cnt - 1L) + 1)]);
                    nodeTable[checked((int)(cnt - 1L))] = Fnode[checked((int)arc)];
                }
            }
            for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
            {
                found = false;
                if (cnt > 0L)
                {
                    for (long node = 0L; node <= checked(cnt - 1L); node = checked(node + 1L))
                    {
                        if (0 == Operators.CompareString(Tnode[checked((int)arc)], nodeTable[checked((int)node)], false))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    cnt = checked(cnt + 1L);
                    nodeTable = (string[])
                        Utils.CopyArray(nodeTable, new string[checked((int)(cnt - 1L) + 1)]);
                    nodeTable[checked((int)(cnt - 1L))] = Tnode[checked((int)arc)];
                }
            }
            // nodeState marks each node: 0 not yet reached, 1 reached with a tentative distance, 2
            // settled. nodeDist holds the best distance so far and nodeFrom the predecessor's
            // name.
            long lastNode = checked(cnt - 1L);
            int[] nodeState = new int[checked((int)(cnt - 1L) + 1)];
            // completed marks settled nodes whose arcs have already been relaxed, so each settled
            // node is expanded only once even though the outer scan revisits every node each
            // round.
            bool[] completed = new bool[checked((int)(cnt - 1L) + 1)];
            long[] nodeDist = new long[checked((int)(cnt - 1L) + 1)];
            string[] nodeFrom = new string[checked((int)(cnt - 1L) + 1)];
            for (long node = 0L; node <= lastNode; node = checked(node + 1L))
            {
                nodeState[checked((int)node)] = 0;
                completed[checked((int)node)] = false;
                nodeDist[checked((int)node)] = 0;
                nodeFrom[checked((int)node)] = "";
            }
            // Start is settled at distance 0 with no predecessor; the endpoint check above
            // guarantees its name is in the table.
            for (long node = 0L; node <= lastNode; node = checked(node + 1L))
            {
                if (0 == Operators.CompareString(nodeTable[checked((int)node)], Start, false))
                {
                    nodeState[checked((int)node)] = 2;
                    break;
                }
            }
            long current = 0L;
            // Each round relaxes the arcs out of the newly settled node, then settles the nearest
            // tentative node. With A->B 5, B->C 2, A->C 9, Way false, Start A and Goal C: round
            // one gives B 5 and C 9 via A and picks B; round two lowers C to 7 via B and picks C,
            // so the loop ends with TDist 7.
            while (true)
            {
                for (long from = 0L; from <= lastNode; from = checked(from + 1L))
                {
                    if ((!completed[checked((int)from)]) && (nodeState[checked((int)from)] == 2))
                    {
                        for (long to = 0L; to <= lastNode; to = checked(to + 1L))
                        {
                            // Only unsettled targets are updated. The first arc found sets the
                            // tentative distance and predecessor; later arcs, including duplicates
                            // between the same pair, replace them only when strictly shorter, so a
                            // tie keeps the first predecessor. The checked sums throw
                            // OverflowException out of the method if a distance passes
                            // long.MaxValue.
                            if (nodeState[checked((int)to)] < 2)
                            {
                                for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
                                {
                                    if ((0 == Operators.CompareString(Fnode[checked((int)arc)], nodeTable[checked((int)from)], false)) && (0 == Operators.CompareString(Tnode[checked((int)arc)], nodeTable[checked((int)to)], false)))
                                    {
                                        if (nodeState[checked((int)to)] == 0)
                                        {
                                            nodeState[checked((int)to)] = 1;
                                            nodeFrom[checked((int)to)] = nodeTable[checked((int)from)];
                                            nodeDist[checked((int)to)] = checked(nodeDist[checked((int)from)] + Dist[checked((int)arc)]);
                                        }
                                        else if (checked(nodeDist[checked((int)to)] > nodeDist[checked((int)from)] + Dist[checked((int)arc)]))
                                        {
                                            nodeFrom[checked((int)to)] = nodeTable[checked((int)from)];
                                            nodeDist[checked((int)to)] = checked(nodeDist[checked((int)from)] + Dist[checked((int)arc)]);
                                        }
                                    }
                                }
                            }
                            // With Way an arc is also used backwards: it leads from this node to
                            // the other when its to-node is this node and its from-node is the
                            // other, at the same distance.
                            if (Way && (nodeState[checked((int)to)] < 2))
                            {
                                for (long arc = 0L; arc <= lastArc; arc = checked(arc + 1L))
                                {
                                    if ((0 == Operators.CompareString(Tnode[checked((int)arc)], nodeTable[checked((int)from)], false)) && (0 == Operators.CompareString(Fnode[checked((int)arc)], nodeTable[checked((int)to)], false)))
                                    {
                                        if (nodeState[checked((int)to)] == 0)
                                        {
                                            nodeState[checked((int)to)] = 1;
                                            nodeFrom[checked((int)to)] = nodeTable[checked((int)from)];
                                            nodeDist[checked((int)to)] = checked(nodeDist[checked((int)from)] + Dist[checked((int)arc)]);
                                        }
                                        else if (checked(nodeDist[checked((int)to)] > nodeDist[checked((int)from)] + Dist[checked((int)arc)]))
                                        {
                                            nodeFrom[checked((int)to)] = nodeTable[checked((int)from)];
                                            nodeDist[checked((int)to)] = checked(nodeDist[checked((int)from)] + Dist[checked((int)arc)]);
                                        }
                                    }
                                }
                            }
                        }
                        completed[checked((int)from)] = true;
                    }
                }
                // Picks the tentative node with the smallest distance; -1 means none found yet,
                // which works because distances are never negative. The strict comparison keeps
                // the earliest node in table order on ties.
                string currentName = "";
                long minDist = -1L;
                for (long node = 0L; node <= lastNode; node = checked(node + 1L))
                {
                    if (nodeState[checked((int)node)] == 1)
                    {
                        if (minDist == -1L)
                        {
                            currentName = nodeTable[checked((int)node)];
                            minDist = nodeDist[checked((int)node)];
                            current = node;
                        }
                        else if (minDist > nodeDist[checked((int)node)])
                        {
                            currentName = nodeTable[checked((int)node)];
                            minDist = nodeDist[checked((int)node)];
                            current = node;
                        }
                    }
                }
                // No tentative node left means Goal cannot be reached from Start, so the call ends
                // with the empty result.
                if (0 == Operators.CompareString(currentName, "", false))
                {
                    return;
                }
                // Goal is accepted when it becomes the nearest tentative node, the point at which,
                // with non-negative distances, no shorter path to it can still appear; current
                // then holds its index.
                if (0 == Operators.CompareString(currentName, Goal, false))
                {
                    break;
                }
                nodeState[checked((int)current)] = 2;
            }
            long routeCount = 0L;
            string[] reverse = null;
            // current is Goal's index here, so its best distance is the route total.
            TDist = nodeDist[checked((int)current)];
            // Follows predecessors by name from Goal back to Start and collects the names Goal
            // first; each step looks the predecessor name up in nodeTable to get its index. Every
            // tentative node's chain of predecessors leads back to Start, which ends the loop.
            while (true)
            {
                routeCount = checked(routeCount + 1L);
                reverse = (string[])
                    Utils.CopyArray(reverse, new string[checked((int)(routeCount - 1L) + 1)]);
                reverse[checked((int)(routeCount - 1L))] = nodeTable[checked((int)current)];
                if (0 == Operators.CompareString(reverse[checked((int)(routeCount - 1L))], Start, false))
                {
                    break;
                }
                for (long node = 0L; node <= lastNode; node = checked(node + 1L))
                {
                    if (0 == Operators.CompareString(nodeTable[checked((int)node)], nodeFrom[checked((int)current)], false))
                    {
                        current = node;
                        break;
                    }
                }
            }
            // Reverses the collected names so that Route[0] is Start and Route[RCnt-1] is Goal;
            // the example above gives reverse C, B, A and Route A, B, C with RCnt 3.
            RCnt = routeCount;
            Route = new string[checked((int)(RCnt - 1L) + 1)];
            for (long node = 0L; node <= checked(RCnt - 1L); node = checked(node + 1L))
            {
                Route[checked((int)(RCnt - 1L - node))] = reverse[checked((int)node)];
            }
        }
    }
}
