using System.Collections.Generic;

namespace Flags
{
    // One fusion rule between a source and a target soul level: the rates (in hundredths) and
    // costs of an enhance (same type) and of an inherit (other type).
    public class FusionRule
    {
        private readonly int level;
        private readonly int enhanceRate;
        private readonly int enhanceCost;
        private readonly int inheritRate;
        private readonly int inheritCost;

        public FusionRule(int level, int enhanceRate, int enhanceCost, int inheritRate, int inheritCost)
        {
            this.level = level;
            this.enhanceRate = enhanceRate;
            this.enhanceCost = enhanceCost;
            this.inheritRate = inheritRate;
            this.inheritCost = inheritCost;
        }

        // The target level the rule applies to.
        public int GetLevel() { return level; }
        public int GetEnhanceRate() { return enhanceRate; }
        public int GetEnhanceCost() { return enhanceCost; }
        public int GetInheritRate() { return inheritRate; }
        public int GetInheritCost() { return inheritCost; }
    }

    // Fusion rules by source level. The main data has no fusion table, so it holds no rules and
    // every level has an empty list.
    public class FusionRuleTable
    {
        private static readonly FusionRuleTable instance = new FusionRuleTable();

        private readonly Dictionary<int, List<FusionRule>> rulesByLevel = new Dictionary<int, List<FusionRule>>();

        private FusionRuleTable()
        {
        }

        public static FusionRuleTable Instance() { return instance; }

        public List<FusionRule> GetRulesByLevel(int sourceLevel)
        {
            List<FusionRule> rules;
            return rulesByLevel.TryGetValue(sourceLevel, out rules) ? rules : new List<FusionRule>();
        }
    }
}
