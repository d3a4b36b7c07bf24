/*
 * Names the seven Westgard control rules that ViolatesRule takes.
 */
namespace QualeBex
{
    public enum WestgardRuleType
    {
        Rule12s, Rule13s, Rule22s, RuleR4s, Rule31s, Rule41s, Rule10X
    }
}
