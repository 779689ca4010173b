/*
 * Holds one row of the skill table and moves it through a DynamicPacket. Serialize writes every
 * property in a fixed sequence, and Deserialize reads them back in that same sequence with
 * matching read types, so the packet carries no field names and relies on position alone.
 * CorrectString is a follow-up step after loading that replaces SkillName with the string returned
 * by a StringFileReader lookup. Most properties can only be set by Deserialize; those with public
 * setters can be changed by other code after loading.
 */
namespace Game
{    
    /**
     * 技能表
     */
    public class DataSkill : IDynamicData
    {
        /************************************************************************/
        /* 序列化工具                                                            */
        /************************************************************************/
        public void Serialize(DynamicPacket packet)
        {
            // The write sequence here is the whole wire layout. Each Write must line up, position
            // by position and type by type, with the matching Read in Deserialize. Inserting,
            // removing or reordering a line on only one side shifts every later field, so, for
            // example, the bool IsPetSkill would be read from bytes written for a different value.
            packet.Write(SkillID);
            packet.Write(SkillName);
            packet.Write(IsPetSkill);
            packet.Write(Level);
            packet.Write(Power);
            packet.Write(CDTime);
            packet.Write(PubCDID);
            packet.Write(FormLimit);
            packet.Write(SkillType);
            packet.Write(Invincible);
            packet.Write(CurveType);
            packet.Write(CurveModify);
            packet.Write(CanNotMoveTime);
            packet.Write(CanNotActionTime);
            // Action and TargetAction are strings in the middle of int, float and bool values;
            // each property's declared C# type picks the Write overload, so changing a property's
            // type changes the bytes written here.
            packet.Write(Action);
            packet.Write(TargetAction);
            packet.Write(ActionFreezeTime);
            packet.Write(TargetActionRateM);
            packet.Write(TargetActionRateP);
            packet.Write(TargetActionFreezeTime);
            packet.Write(IsTargetActionAirShake);
            packet.Write(TargetCurveRateM);
            packet.Write(TargetCurveRateP);
            packet.Write(AOEDistance);
            packet.Write(AOERangeX);
            packet.Write(AOERangeZ);
            packet.Write(CallInterval);
            packet.Write(BulletRadius);
            packet.Write(BulletSpeed);
            packet.Write(BulletDistance);
            packet.Write(BulletPenetrate);
            packet.Write(TraceTarget);
            packet.Write(ShotPos);
            packet.Write(ShotPosY);
            packet.Write(ShotPosZ);
            packet.Write(BulletDirection);
            packet.Write(BulletHitInterval);
            packet.Write(RangeMin);
            packet.Write(RangeMax);
            packet.Write(MoveDistance);
            packet.Write(MoveDistanceBias);
            packet.Write(MoveTime);
            packet.Write(MoveTimeBias);
            packet.Write(MoveDelayTime);
            packet.Write(MoveDelayTimeBias);
            packet.Write(AttackEffect);
            packet.Write(SkillEffect);
            packet.Write(EffectFollow);
            packet.Write(TargetEffect);
            packet.Write(ButtonPosition);
            packet.Write(IconFile);
            packet.Write(IsNormal);
            packet.Write(NextSkillID);
            packet.Write(CallBackSkillID);
            packet.Write(SkillPriority);
            packet.Write(ToMonsterFormulaID);
            packet.Write(ToPlayerFormulaID);
            packet.Write(ExtraFormulaID);
            packet.Write(BombActID);
        }
        
        /// <summary>
        /// Reads the fields back in exactly the order Serialize wrote them. Each read call must
        /// match the declared type of the property it fills; for example, CurveModify is a float
        /// and must use ReadFloat, not ReadInt32.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            // Every property is assigned here, including those with private setters, which nothing
            // else in this class sets apart from SkillName in CorrectString.
            SkillID = packet.ReadInt32();
            SkillName = packet.ReadString();
            IsPetSkill = packet.ReadBoolean();
            Level = packet.ReadInt32();
            Power = packet.ReadInt32();
            CDTime = packet.ReadInt32();
            PubCDID = packet.ReadInt32();
            FormLimit = packet.ReadInt32();
            SkillType = packet.ReadInt32();
            Invincible = packet.ReadBoolean();
            CurveType = packet.ReadInt32();
            // CurveModify is the first float in the layout. Ints, floats, bools and strings
            // alternate irregularly below, so a field's read type cannot be inferred from its
            // neighbours.
            CurveModify = packet.ReadFloat();
            CanNotMoveTime = packet.ReadInt32();
            CanNotActionTime = packet.ReadInt32();
            Action = packet.ReadString();
            TargetAction = packet.ReadString();
            ActionFreezeTime = packet.ReadInt32();
            TargetActionRateM = packet.ReadInt32();
            TargetActionRateP = packet.ReadInt32();
            TargetActionFreezeTime = packet.ReadInt32();
            IsTargetActionAirShake = packet.ReadBoolean();
            TargetCurveRateM = packet.ReadInt32();
            TargetCurveRateP = packet.ReadInt32();
            AOEDistance = packet.ReadFloat();
            AOERangeX = packet.ReadFloat();
            AOERangeZ = packet.ReadFloat();
            CallInterval = packet.ReadInt32();
            BulletRadius = packet.ReadFloat();
            BulletSpeed = packet.ReadFloat();
            BulletDistance = packet.ReadFloat();
            BulletPenetrate = packet.ReadBoolean();
            TraceTarget = packet.ReadBoolean();
            // ShotPos, ShotPosY and ShotPosZ are read as three consecutive floats.
            ShotPos = packet.ReadFloat();
            ShotPosY = packet.ReadFloat();
            ShotPosZ = packet.ReadFloat();
            BulletDirection = packet.ReadInt32();
            BulletHitInterval = packet.ReadFloat();
            RangeMin = packet.ReadFloat();
            RangeMax = packet.ReadFloat();
            MoveDistance = packet.ReadFloat();
            MoveDistanceBias = packet.ReadInt32();
            MoveTime = packet.ReadInt32();
            MoveTimeBias = packet.ReadInt32();
            MoveDelayTime = packet.ReadInt32();
            MoveDelayTimeBias = packet.ReadInt32();
            AttackEffect = packet.ReadInt32();
            SkillEffect = packet.ReadInt32();
            EffectFollow = packet.ReadBoolean();
            TargetEffect = packet.ReadInt32();
            ButtonPosition = packet.ReadInt32();
            IconFile = packet.ReadString();
            IsNormal = packet.ReadBoolean();
            NextSkillID = packet.ReadInt32();
            CallBackSkillID = packet.ReadInt32();
            SkillPriority = packet.ReadInt32();
            ToMonsterFormulaID = packet.ReadInt32();
            ToPlayerFormulaID = packet.ReadInt32();
            ExtraFormulaID = packet.ReadInt32();
            BombActID = packet.ReadInt32();
        }


        /// <summary>
        /// Call this after Deserialize. It passes the SkillName read from the packet into
        /// reader.GetString and stores the result over it, so before this call SkillName holds the
        /// raw stored value rather than the looked-up text. Only SkillName is passed through;
        /// Action, TargetAction and IconFile keep their packet values.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            this.SkillName = reader.GetString(SkillName);
        }
        
        /**
         * Getters
         */
        public int SkillID { get; private set; }
        /// <summary>
        /// Properties with a private setter are only assigned in Deserialize, and SkillName also in
        /// CorrectString. Properties with a public setter, such as CDTime, SkillType and the move
        /// and target timing values, can be overwritten by other code after loading, and Serialize
        /// writes whatever values they currently hold.
        /// </summary>
        public string SkillName { get; private set; }
        public bool IsPetSkill { get; private set; }
        public int Level { get; private set; }
        public int Power { get; private set; }
        /// <summary>
        /// Public setter: a change made here after loading is what a later Serialize call writes
        /// out.
        /// </summary>
        public int CDTime { get; set; }
        public int PubCDID { get; private set; }
        public int FormLimit { get; private set; }
        public int SkillType { get; set; }
        public bool Invincible { get; private set; }
        public int CurveType { get; set; }
        public float CurveModify { get; private set; }
        public int CanNotMoveTime { get; set; }
        public int CanNotActionTime { get; set; }
        public string Action { get; set; }
        public string TargetAction { get; set; }
        public int ActionFreezeTime { get; set; }
        public int TargetActionRateM { get; set; }
        public int TargetActionRateP { get; set; }
        public int TargetActionFreezeTime { get; set; }
        public bool IsTargetActionAirShake { get; private set; }
        public int TargetCurveRateM { get; set; }
        public int TargetCurveRateP { get; set; }
        public float AOEDistance { get; private set; }
        public float AOERangeX { get; private set; }
        public float AOERangeZ { get; private set; }
        public int CallInterval { get; private set; }
        public float BulletRadius { get; private set; }
        public float BulletSpeed { get; set; }
        public float BulletDistance { get; private set; }
        public bool BulletPenetrate { get; private set; }
        public bool TraceTarget { get; private set; }
        public float ShotPos { get; private set; }
        public float ShotPosY { get; private set; }
        public float ShotPosZ { get; private set; }
        public int BulletDirection { get; private set; }
        public float BulletHitInterval { get; private set; }
        /// <summary>
        /// RangeMin and RangeMax are both floats with public setters; nothing in this class checks
        /// that RangeMin does not exceed RangeMax.
        /// </summary>
        public float RangeMin { get; set; }
        public float RangeMax { get; set; }
        /// <summary>
        /// MoveDistance is a float, while its bias, time and delay companions below are ints,
        /// matching the ReadFloat and ReadInt32 calls in Deserialize.
        /// </summary>
        public float MoveDistance { get; set; }
        public int MoveDistanceBias { get; set; }
        public int MoveTime { get; set; }
        public int MoveTimeBias { get; set; }
        public int MoveDelayTime { get; set; }
        public int MoveDelayTimeBias { get; set; }
        public int AttackEffect { get; set; }
        public int SkillEffect { get; set; }
        public bool EffectFollow { get; private set; }
        public int TargetEffect { get; set; }
        public int ButtonPosition { get; private set; }
        public string IconFile { get; private set; }
        public bool IsNormal { get; private set; }
        public int NextSkillID { get; set; }
        public int CallBackSkillID { get; private set; }
        public int SkillPriority { get; set; }
        public int ToMonsterFormulaID { get; private set; }
        public int ToPlayerFormulaID { get; private set; }
        public int ExtraFormulaID { get; private set; }
        public int BombActID { get; private set; }
    }
}
