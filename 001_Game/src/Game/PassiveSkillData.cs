/*
 * Holds one passive skill's runtime state, and RoleSkillData names the same class. Base resolves
 * the skill definition from Id and Level. BeginCD loads the full cooldown, Update counts it down
 * each frame, and IsReady reports when it reaches zero.
 */
global using RoleSkillData = Game.PassiveSkillData;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 技能运行时数据
    /// </summary>
    public class PassiveSkillData
    {
        public int Id { get; set; }

        /// <summary>
        /// 技能等级
        /// </summary>        
        public int Level { get; set; }

        /// <summary>
        /// CD总时间
        /// </summary>
        public float RealCD { get; set; }

        /// <summary>
        /// CD剩余总时间
        /// </summary>
        public float LeftCD { get; set; }

        /// <summary>
        /// 技能
        /// </summary>
        public PassiveSkill Base
        {
            // The definition is fetched on every read rather than stored, so a change to Id or
            // Level shows up on the next access.
            get { return SkillManager.Instance.GetPassiveSkill(Id, Level); }
        }

        public bool IsReady()
        {
            return LeftCD <= 0;
        }

        public void BeginCD()
        {
            LeftCD = RealCD;
        }

        public void Update()
        {
            if (LeftCD > 0)
            {
                LeftCD -= Time.deltaTime;
                // Clamps frame overshoot: with 0.01 left and a deltaTime of 0.016, LeftCD would
                // become -0.006, so it is set to 0.
                if (LeftCD < 0)
                {
                    LeftCD = 0;
                }
            }
        }
    }
}
