/*
 * Evaluates Westgard-style control rules on two series of control results, each judged against its
 * own mean and standard deviation. Callers fill points and points2 through the AddPoint methods,
 * then ask ViolatesRule about one rule; curveNr 0 selects the first series and any other value the
 * second. Some rules also pair the two series index by index, but only as far as the shorter list
 * reaches. The helpers compare a value with mean ± k·SD using strict inequalities, so a value
 * exactly on a limit never counts.
 */
using System;
using System.Collections.Generic;

namespace QualeBex
{
    public class WestgardRule
    {
        /// <summary>
        /// Mean and standard deviation of the first curve (average, stDev) and of the second
        /// (average2, stDev2); the constructor sets them.
        /// </summary>
        public double average, average2, stDev, stDev2;
        /// <summary>
        /// Results are kept in the order they were added; the run rules depend on this order, and
        /// equal indexes pair results of the two curves.
        /// </summary>
        public List<double> points, points2;

        public WestgardRule(double anAverage, double astDev, double anAverage2, double astDev2)
        {
            average = anAverage;
            average2 = anAverage2;
            stDev = astDev;
            stDev2 = astDev2;
            points = new List<double>();
            points2 = new List<double>();
        }

        public void AddPoint(double aValue) { points.Add(aValue); }
        public void AddPoint2(double aValue) { points2.Add(aValue); }

        /// <summary>
        /// Appending to both lists at once keeps index i of points and points2 on the same run,
        /// which the paired checks assume.
        /// </summary>
        public void AddPoints(double aValue, double aValue2)
        {
            points.Add(aValue);
            points2.Add(aValue2);
        }

        /// <summary>
        /// Turns each value into its distance from its own mean in SDs and compares the two.
        /// Example: average 10, stDev 1 and d1 13 give 3; average2 20, stDev2 2 and d2 17 give
        /// -1.5; the gap of 4.5 exceeds 4, so the result is true.
        /// </summary>
        private bool DiffR4s(double d1, double d2, int stdevLevel)
        {
            d1 = (d1 - average) / stDev;
            d2 = (d2 - average2) / stDev2;
            return Math.Abs(d1 - d2) > stdevLevel;
        }
        /// <summary>
        /// curveNr 0 selects the first curve's limits; every other number falls through to the
        /// second curve.
        /// </summary>
        private bool Below(double d, int curveNr, int stdevLevel)
        {
            if (curveNr == 0) return d < average - stdevLevel * stDev;
            return d < average2 - stdevLevel * stDev2;
        }
        private bool Above(double d, int curveNr, int stdevLevel)
        {
            if (curveNr == 0) return d > average + stdevLevel * stDev;
            return d > average2 + stdevLevel * stDev2;
        }

        private bool Outside(double d, int curveNr, int stdevLevel)
        {
            if (curveNr == 0) return (d > average + stdevLevel * stDev || d < average - stdevLevel * stDev);
            return (d > average2 + stdevLevel * stDev2 || d < average2 - stdevLevel * stDev2);
        }

        /// <summary>
        /// Returns true at the first breach found; false when none is found, when the lists are
        /// empty, or for a rule type this switch does not handle.
        /// </summary>
        public bool ViolatesRule(WestgardRuleType westGardRuleType, int curveNr)
        {
            int lAbove = 0, lBelow = 0;
            switch (westGardRuleType)
            {
                // 1 point beyond 2sd
                case WestgardRuleType.Rule12s:
                    if (curveNr == 0)
                    {
                        foreach (double d in points)
                            if (Outside(d, 0, 2)) return true;
                    }
                    else 
                    {
                        foreach (double d in points2)
                            if (Outside(d, 1, 2)) return true;
                    }
                    break;
                // 1 point beyond 3sd
                case WestgardRuleType.Rule13s:
                    if (curveNr == 0)
                    {
                        foreach (double d in points)
                            if (Outside(d, 0, 3)) return true;
                    }
                    else
                    {
                        foreach (double d in points2)
                            if (Outside(d, 1, 3)) return true;
                    }
                    break;
                // 2 points on same level beyond 2sd
                case WestgardRuleType.Rule22s:
                    // First checks the two curves side by side: the same index above +2 SD on
                    // both, or below -2 SD on both, breaches whatever curveNr is.
                    lAbove = 0; lBelow = 0;
                    for (int i=0; i<points.Count; i++)
                    {
                        if (points2.Count > i)
                        {
                            if (Above(points[i], 0, 2) && Above(points2[i], 1, 2)) return true;
                            if (Below(points[i], 0, 2) && Below(points2[i], 1, 2)) return true;
                        }
                    }
                    if (curveNr == 0)
                    {
                        // Then looks for two consecutive points of the chosen curve on the same
                        // side; a point inside the limit resets that side's counter. Example: +2.5
                        // SD, +1 SD, +2.2 SD counts 1, 0, 1 and never reaches 2.
                        foreach (double d in points)
                        {
                            if (Above(d, 0, 2)) lAbove++; else lAbove = 0;
                            if (Below(d, 0, 2)) lBelow++; else lBelow = 0;
                            if (lAbove > 1 || lBelow > 1) return true;
                        }
                    }
                    else 
                    {
                        foreach (double d in points2)
                        {
                            if (Above(d, 1, 2)) lAbove++; else lAbove = 0;
                            if (Below(d, 1, 2)) lBelow++; else lBelow = 0;
                            if (lAbove > 1 || lBelow > 1) return true;
                        }
                    }
                    break;
                // Difference between values > 4 s
                case WestgardRuleType.RuleR4s:
                    // Uses only pairs present in both lists and ignores curveNr.
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (points2.Count > i)
                        {
                            if (DiffR4s(points[i], points2[i], 4)) return true;
                        }
                    }
                    break;
                // 3 points on same level beyond 1sd
                case WestgardRuleType.Rule31s:
                    lAbove = 0; lBelow = 0;
                    // Needs three consecutive points of the chosen curve beyond 1 SD on one side;
                    // a point not on that side resets its counter.
                    if (curveNr == 0)
                    {
                        foreach (double d in points)
                        {
                            if (Above(d, 0, 1)) lAbove++; else lAbove = 0;
                            if (Below(d, 0, 1)) lBelow++; else lBelow = 0;
                            if (lAbove > 2 || lBelow > 2) return true;
                        }
                    }
                    else 
                    {
                        foreach (double d in points2)
                        {
                            if (Above(d, 1, 1)) lAbove++; else lAbove = 0;
                            if (Below(d, 1, 1)) lBelow++; else lBelow = 0;
                            if (lAbove > 2 || lBelow > 2) return true;
                        }
                    }
                    break;
                // 4 points on same level beyond 1sd
                case WestgardRuleType.Rule41s:
                    lAbove = 0; lBelow = 0;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (points2.Count > i)
                        {
                            // An index counts only when both curves sit beyond 1 SD on the same
                            // side; a change of side or a mixed index restarts the run, so four
                            // consecutive indexes are needed.
                            if (Above(points[i], 0, 1) && Above(points2[i], 1, 1))
                            {
                                lAbove++; lBelow = 0;
                            }
                            else if (Below(points[i], 0, 1) && Below(points2[i], 1, 1))
                            {
                                lBelow++; lAbove = 0;
                            }
                            else
                            {
                                lAbove = 0; lBelow = 0;
                            }
                            if (lAbove > 3 || lBelow > 3) return true;
                        }
                    }
                    // The counters are cleared so the paired run does not carry into the
                    // single-curve scan, which needs four consecutive points.
                    lAbove = 0; lBelow = 0;
                    if (curveNr == 0)
                    {
                        foreach (double d in points)
                        {
                            if (Above(d, 0, 1)) lAbove++; else lAbove = 0;
                            if (Below(d, 0, 1)) lBelow++; else lBelow = 0;
                            if (lAbove > 3 || lBelow > 3) return true;
                        }
                    }
                    else 
                    {
                        foreach (double d in points2)
                        {
                            if (Above(d, 1, 1)) lAbove++; else lAbove = 0;
                            if (Below(d, 1, 1)) lBelow++; else lBelow = 0;
                            if (lAbove > 3 || lBelow > 3) return true;
                        }
                    }
                    break;
                // 10 points on same level significative different than 0
                case WestgardRuleType.Rule10X:
                    lAbove = 0; lBelow = 0;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (points2.Count > i)
                        {
                            // Level 0 compares with the mean itself. A paired index adds 2 because
                            // it covers two results, so five consecutive indexes on one side reach
                            // 10 > 9 and breach.
                            if (Above(points[i], 0, 0) && Above(points2[i], 1, 0))
                            {
                                lAbove+=2; lBelow = 0;
                            }
                            else if (Below(points[i], 0, 0) && Below(points2[i], 1, 0))
                            {
                                lBelow+=2; lAbove = 0;
                            }
                            else
                            {
                                lAbove = 0; lBelow = 0;
                            }
                            if (lAbove > 9 || lBelow > 9) return true;
                        }
                    }
                    lAbove = 0; lBelow = 0;
                    // On a single curve ten consecutive points strictly on one side of the mean
                    // are needed; a point equal to the mean resets both counters.
                    if (curveNr == 0)
                    {
                        foreach (double d in points)
                        {
                            if (Above(d, 0, 0)) lAbove++; else lAbove = 0;
                            if (Below(d, 0, 0)) lBelow++; else lBelow = 0;
                            if (lAbove > 9 || lBelow > 9) return true;
                        }
                    }
                    else 
                    {
                        foreach (double d in points2)
                        {
                            if (Above(d, 1, 0)) lAbove++; else lAbove = 0;
                            if (Below(d, 1, 0)) lBelow++; else lBelow = 0;
                            if (lAbove > 9 || lBelow > 9) return true;
                        }
                    }
                    break;
            }
            return false;
        }
    }
}
