/*
 * Describes one analyte of a control material: a target value and an acceptance band around it,
 * given as a fraction of the target.
 */
using System;

namespace QualeBex
{
    public class Analyte
    {
        public string Unit;
        public string ControlType = "";
        public DateTime EarliestValue;
        public string AnalyteName = "";
        public double Target;
        /// <summary>
        /// A fraction of Target; the constructor always replaces the .15 default.
        /// </summary>
        public double Interval = .15;

        public Analyte(string aControlType, string anAnalyte, double aTarget, string aUnit, double interval)
        {
            Target = aTarget;
            ControlType = aControlType;
            AnalyteName = anAnalyte;
            Unit = aUnit;
            this.Interval = interval;
        }

        public override string ToString()
        {
            return ControlType + " " + AnalyteName;
        }

        /// <summary>
        /// Example: Target 200 and Interval 0.1 give 220 here and 180 in lowerLimit.
        /// </summary>
        public double upperLimit
        {
            get
            {
                return Target * (1 + Interval);
            }
        }

        public double lowerLimit
        {
            get
            {
                return Target * (1 - Interval);
            }
        }
    }
}
