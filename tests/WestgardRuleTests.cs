/*
 * Tests WestgardRule against hand-built histories for both control levels. Each rule type is
 * checked on values just past and just short of its limit, on runs broken by a value nearer the
 * mean, and on points split across the two levels. Results go in through AddPoints for a paired
 * run, or through AddPoint and AddPoint2 for one level. ViolatesRule reads curve 0 as level 1 and
 * curve 1 as level 2.
 */
using System;
using Xunit;

namespace QualeBex
{
    public class WestgardRuleTests
    {
        [Fact]
        public void RunsViolateARuleOnOneLevelAndNotOnTheOther()
        {
            WestgardRule rule = new WestgardRule(100, 10, 50, 5);
            rule.AddPoints(100, 50);
            rule.AddPoints(121, 51);
            // 121 is 2.1 SD above level 1's mean, while 51 is only 0.2 SD above level 2's, so the
            // same runs must flag 1:2s on one curve and not on the other.
            Assert.True(rule.ViolatesRule(WestgardRuleType.Rule12s, 0));
            Assert.False(rule.ViolatesRule(WestgardRuleType.Rule12s, 1));
        }

        // level 1: mean 100, SD 10; level 2: mean 50, SD 5
        [Theory]
        [InlineData(WestgardRuleType.Rule12s, 0, new double[] { 121 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule12s, 0, new double[] { 119 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule12s, 1, new double[] { }, new double[] { 60.5 }, true)]
        [InlineData(WestgardRuleType.Rule12s, 1, new double[] { }, new double[] { 59.5 }, false)]
        [InlineData(WestgardRuleType.Rule13s, 0, new double[] { 131 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule13s, 0, new double[] { 129 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule13s, 1, new double[] { }, new double[] { 65.5 }, true)]
        [InlineData(WestgardRuleType.Rule13s, 1, new double[] { }, new double[] { 64.5 }, false)]
        [InlineData(WestgardRuleType.Rule22s, 0, new double[] { 121, 121 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule22s, 0, new double[] { 121, 100, 121 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule22s, 1, new double[] { }, new double[] { 61, 61 }, true)]
        [InlineData(WestgardRuleType.Rule22s, 1, new double[] { }, new double[] { 61, 50, 61 }, false)]
        [InlineData(WestgardRuleType.Rule22s, 1, new double[] { }, new double[] { 39, 39 }, true)]
        [InlineData(WestgardRuleType.Rule22s, 0, new double[] { 121 }, new double[] { 61 }, true)]
        [InlineData(WestgardRuleType.RuleR4s, 0, new double[] { 121 }, new double[] { 40 }, true)]
        [InlineData(WestgardRuleType.RuleR4s, 0, new double[] { 119 }, new double[] { 40 }, false)]
        [InlineData(WestgardRuleType.Rule31s, 0, new double[] { 111, 111, 111 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule31s, 0, new double[] { 111, 111, 100, 111 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule31s, 1, new double[] { }, new double[] { 56, 56, 56 }, true)]
        [InlineData(WestgardRuleType.Rule31s, 1, new double[] { }, new double[] { 56, 56, 50, 56 }, false)]
        [InlineData(WestgardRuleType.Rule41s, 0, new double[] { 111, 111, 111, 111 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule41s, 0, new double[] { 111, 111, 111 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule41s, 1, new double[] { }, new double[] { 56, 56, 56, 56 }, true)]
        [InlineData(WestgardRuleType.Rule41s, 1, new double[] { }, new double[] { 56, 56, 56 }, false)]
        [InlineData(WestgardRuleType.Rule41s, 0, new double[] { 111, 111, 111, 111 }, new double[] { 56, 56, 56, 56 }, true)]
        [InlineData(WestgardRuleType.Rule41s, 0, new double[] { 111, 100, 111, 111, 111 }, new double[] { 56, 50, 56, 56, 56 }, false)]
        [InlineData(WestgardRuleType.Rule10X, 0, new double[] { 101, 101, 101, 101, 101, 101, 101, 101, 101, 101 }, new double[] { }, true)]
        [InlineData(WestgardRuleType.Rule10X, 0, new double[] { 101, 101, 101, 101, 101, 101, 101, 101, 101 }, new double[] { }, false)]
        [InlineData(WestgardRuleType.Rule10X, 1, new double[] { }, new double[] { 51, 51, 51, 51, 51, 51, 51, 51, 51, 51 }, true)]
        [InlineData(WestgardRuleType.Rule10X, 1, new double[] { }, new double[] { 51, 51, 51, 51, 51, 51, 51, 51, 51 }, false)]
        [InlineData(WestgardRuleType.Rule10X, 0, new double[] { 99, 101, 101, 101, 101, 101 }, new double[] { 49, 51, 51, 51, 51, 51 }, true)]
        [InlineData(WestgardRuleType.Rule10X, 0, new double[] { 99, 101, 101, 101, 101 }, new double[] { 49, 51, 51, 51, 51 }, false)]
        [InlineData(WestgardRuleType.Rule10X, 0, new double[] { 101, 101, 99, 101, 101, 101, 101 }, new double[] { 51, 51, 49, 51, 51, 51, 51 }, false)]
        [InlineData(WestgardRuleType.RuleR4s, 0, new double[] { 100, 121 }, new double[] { 50 }, false)]
        public void ViolatesRule(WestgardRuleType ruleType, int curveNr, double[] level1, double[] level2, bool expected)
        {
            // Case values sit just past or short of a limit. 121 and 60.5 are 2.1 SD out, 119 and
            // 59.5 are 1.9, 131 and 65.5 are 3.1, 111 is 1.1, 56 is 1.2, and 101 and 51 lie just
            // above the mean.
            WestgardRule rule = new WestgardRule(100, 10, 50, 5);
            // Each level's points go in in array order, all of level 1's before level 2's.
            foreach (double d in level1) rule.AddPoint(d);
            // Four 111s with four 56s must meet 4:1s, but the same history with 100 and 50 second
            // in line must not. The R:4s case with 100 and 121 against a single 50 must also not
            // fire.
            foreach (double d in level2) rule.AddPoint2(d);
            // Several cases expect rules to span levels. 121 with level 2's 61 (2.2 SD) meets
            // 2:2s, and 121 with 40 (a 4.1 SD spread) meets R:4s while 119 with 40 (3.9 SD) does
            // not. Five 101s with five 51s meet 10x, but the case with 99 and 49 third in line
            // does not.
            Assert.Equal(expected, rule.ViolatesRule(ruleType, curveNr));
        }

        [Fact]
        public void NoValuesViolateNothing()
        {
            // With no points added, every rule type must report no violation on either curve.
            WestgardRule rule = new WestgardRule(100, 10, 50, 5);
            foreach (WestgardRuleType ruleType in Enum.GetValues<WestgardRuleType>())
            {
                Assert.False(rule.ViolatesRule(ruleType, 0));
                Assert.False(rule.ViolatesRule(ruleType, 1));
            }
        }
    }
}
