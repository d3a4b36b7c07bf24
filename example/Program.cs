/*
 * Builds two glucose control levels and prints each level's range. It then feeds four paired runs
 * into a WestgardRule that takes its means from the controls' targets, and reports every rule type
 * for both levels.
 */
using System;

namespace QualeBex
{
    public class Program
    {
        public static void Main()
        {
            Analyte level1 = new Analyte("Level 1", "Glucose", 100, "mg/dL", .1);
            Analyte level2 = new Analyte("Level 2", "Glucose", 250, "mg/dL", .1);
            // With a .1 interval the limits are the target ±10%, so level 1 prints 90 to 110.
            // "0.##" prints up to two decimals with no trailing zeros.
            foreach (Analyte analyte in new[] { level1, level2 })
                Console.WriteLine(analyte + ": " + analyte.lowerLimit.ToString("0.##") + " to " + analyte.upperLimit.ToString("0.##") + " " + analyte.Unit);

            // level 1: mean 100, SD 4; level 2: mean 250, SD 10
            WestgardRule rule = new WestgardRule(level1.Target, 4, level2.Target, 10);
            // Each call adds one result per level. Level 1's last two results, 109 and 110, sit
            // 2.25 and 2.5 SD above its mean of 100.
            rule.AddPoints(103, 245);
            rule.AddPoints(98, 256);
            rule.AddPoints(109, 262);
            rule.AddPoints(110, 248);

            foreach (WestgardRuleType ruleType in Enum.GetValues<WestgardRuleType>())
                Console.WriteLine(ruleType + ": level 1 " + (rule.ViolatesRule(ruleType, 0) ? "violated" : "ok")
                    + ", level 2 " + (rule.ViolatesRule(ruleType, 1) ? "violated" : "ok"));
        }
    }
}
