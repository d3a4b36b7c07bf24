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
            Assert.True(rule.ViolatesRule(WestgardRuleType.Rule12s, 0));
            Assert.False(rule.ViolatesRule(WestgardRuleType.Rule12s, 1));
        }
    }
}
