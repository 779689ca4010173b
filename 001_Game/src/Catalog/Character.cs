/*
 * Builds an in-memory catalog of definition records keyed by template id, then scores equipment
 * from it. Load first wraps every role template in an ItemData that holds its role index. It then
 * walks five more tables, and for each row whose attr id matches a template it replaces that entry
 * with a richer wrapper that keeps the template and role index and adds the row. A row whose role
 * does not fit its kind is only logged. The Find methods read the dictionaries that Load fills, so
 * Load must run first. ComputeScore reads a category's base stats, adds bonus and affix attributes
 * into a StatBlock through Apply, and reduces the totals to one weighted integer.
 */
using App.Configuration;
using c;
using D;
using Flags;
using Gameplay;
using Localization;
using log4net;
using Records;
using System.Collections.Generic;

namespace Catalog
{
    /// <summary>
    /// Pairs a role template with the position of its role string in ElementTypes.RoleAttrs, or 255
    /// when the role was not found. The IsZero through IsTen checks compare that position, and Load
    /// uses them to test each row's kind against its template's role.
    /// </summary>
    public class ItemData
    {
        /// <summary>
        /// Role index set by Load from GetRoleAttrIndex; 255 marks a role string that matched
        /// nothing.
        /// </summary>
        private byte _value;
        /// <summary>
        /// The template this entry came from; its GetId is the key used in every ItemManager
        /// dictionary.
        /// </summary>
        private ItemTemplateRow _source;

        public byte Value()
        {
            return _value;
        }

        public void Value(byte value)
        {
            _value = value;
        }

        public ItemTemplateRow Source()
        {
            return _source;
        }

        public void Source(ItemTemplateRow value)
        {
            _source = value;
        }

        // The names other callers use for Source.
        public ItemTemplateRow GetRow() { return Source(); }
        public ItemTemplateRow GetDisplay() { return Source(); }
        public ItemTemplateRow GetConf() { return Source(); }
        public ItemTemplateRow GetBaseInfo() { return Source(); }
        public ItemTemplateRow GetConfig() { return Source(); }
        public ItemTemplateRow GetCommonItemTableInfo() { return Source(); }
        public ItemTemplateRow kIcon { get { return Source(); } }
        public ItemTemplateRow Data() { return Source(); }
        public ItemTemplateRow equip() { return Source(); }

        public bool IsZero()
        {
            return 0 == Value();
        }

        public bool IsOne()
        {
            return 1 == Value();
        }

        public bool IsTwo()
        {
            return 2 == Value();
        }

        public bool IsThree()
        {
            return 3 == Value();
        }

        public bool IsFour()
        {
            return 4 == Value();
        }

        public bool IsFive()
        {
            return 5 == Value();
        }

        public bool IsSix()
        {
            return 6 == Value();
        }

        public bool IsSeven()
        {
            return 7 == Value();
        }

        public bool IsEight()
        {
            return 8 == Value();
        }

        public bool IsNine()
        {
            return 9 == Value();
        }

        public bool IsTen()
        {
            return 10 == Value();
        }

        // The role index as the item's kind; the shortcut bar reads kind 5 as a talent.
        public int GetKind() { return Value(); }
        public bool IsTalent() { return IsFive(); }

        /// <summary>
        /// Formats the role string at the stored index into a cached pattern, then passes the
        /// result to GetLanguage for the localized text. A role that matched nothing (255) has no
        /// name and gives an empty string.
        /// </summary>
        public string DisplayName()
        {
            if (Value() >= ElementTypes.RoleAttrs.Length)
            {
                return string.Empty;
            }
            return NetworkManager.GetInstance().GetLanguage(string.Format(StringTable.CachedText443(), ElementTypes.RoleAttrs[Value()]));
        }
    }

    /// <summary>
    /// Category wrapper that carries two indexes. The inherited ItemData value is the role index,
    /// while this class's own _value, reached through the hiding Value methods, is the race index
    /// into ElementTypes.RaceAttrs. Calls made through an ItemData reference, including IsOne and
    /// the other checks, still see the role index.
    /// </summary>
    public class ItemCategory : ItemData
    {
        private byte _value;
        private EquipRow _detail;

        public new byte Value()
        {
            return _value;
        }

        public new void Value(byte value)
        {
            _value = value;
        }

        /// <summary>
        /// Hides the base Source, so callers holding an ItemCategory get the EquipRow, while the
        /// template stays reachable through an ItemData reference.
        /// </summary>
        public new EquipRow Source()
        {
            return _detail;
        }

        public void Detail(EquipRow value)
        {
            _detail = value;
        }

        // Load joins category rows only to templates of role index 1, the equipment role.
        public bool IsEquipment() { return base.IsOne(); }
        // The row's own kind index (see Value); callers compare it between items.
        public int GetDetailType() { return Value(); }

        /// <summary>
        /// Despite its name, returns the localized race name. An index past the end of RaceAttrs,
        /// such as the 255 stored for an unknown race, falls back to the last entry: with three
        /// entries, 255 formats RaceAttrs[2].
        /// </summary>
        public new string IsZero()
        {
            if (Value() >= ElementTypes.RaceAttrs.Length)
            {
                return NetworkManager.GetInstance().GetLanguage(string.Format(StringTable.CachedText444(), ElementTypes.RaceAttrs[(ElementTypes.RaceAttrs.Length - 1)]));
            }
            return NetworkManager.GetInstance().GetLanguage(string.Format(StringTable.CachedText444(), ElementTypes.RaceAttrs[Value()]));
        }
    }

    /// <summary>
    /// Value here hides only the parameterless getter and returns the GemRow. A call to
    /// Value(byte) with one argument still resolves to ItemData, which is how Load stores the role
    /// index.
    /// </summary>
    public class Assignment : ItemData
    {
        private GemRow _task;

        public new GemRow Value()
        {
            return _task;
        }

        public void Task(GemRow value)
        {
            _task = value;
        }
    }

    /// <summary>
    /// Value returns the RecordRow instead of the role index; Load builds an Exam only from a
    /// template whose role index is checked against 3.
    /// </summary>
    public class Exam : ItemData
    {
        public enum Toggle
        {
            Off = 0,
            On = 1,
        }

        private RecordRow _record;

        public new RecordRow Value()
        {
            return _record;
        }

        public void Record(RecordRow value)
        {
            _record = value;
        }
    }

    /// <summary>
    /// Value returns the UnitRow; Load builds a Course from a template whose role index is checked
    /// against 6.
    /// </summary>
    public class Course : ItemData
    {
        public enum Tier
        {
            Starter = 2,
            Starting = 11,
            Junior = 12,
            JuniorPlus = 13,
            Senior = 14,
            SeniorPlus = 15,
        }

        private UnitRow _unit;

        public new UnitRow Value()
        {
            return _unit;
        }

        public void Unit(UnitRow value)
        {
            _unit = value;
        }
    }

    /// <summary>
    /// Value returns the HolyEquipRow; Load builds a Project from a template whose role index is
    /// checked against 10.
    /// </summary>
    public class Project : ItemData
    {
        private HolyEquipRow _milestone;

        public new HolyEquipRow Value()
        {
            return _milestone;
        }

        public void Milestone(HolyEquipRow value)
        {
            _milestone = value;
        }
    }

    /// <summary>
    /// Process-wide singleton. Its dictionaries stay null until Load runs, and every lookup goes
    /// through them.
    /// </summary>
    public class ItemManager
    {
        private static readonly ILog log =
            LogManager.GetLogger(typeof(ItemManager));

        private static readonly ItemManager _Instance = new ItemManager();

        /// <summary>
        /// Keyed by template id. Each entry is the most specific wrapper built so far, because
        /// every later Load pass overwrites the entry with its own wrapper.
        /// </summary>
        private Dictionary<int, ItemData> _itemDictionary;
        /// <summary>
        /// Per-kind views that share the same wrapper objects and keys as _itemDictionary.
        /// </summary>
        private Dictionary<int, ItemCategory> _categoryDictionary;
        private Dictionary<int, Assignment> _assignmentDictionary;
        private Dictionary<int, Exam> _examDictionary;
        private Dictionary<int, Project> _projectDictionary;
        private Dictionary<int, Course> _courseDictionary;

        /// <summary>
        /// Matches the signature of StatBlock.Apply, so ComputeScore can feed bonus pairs and affix
        /// pairs through one callback.
        /// </summary>
        private delegate void StatSetter(string name, float value);

        public static ItemManager Instance()
        {
            return _Instance;
        }

        /// <summary>
        /// Rebuilds every dictionary from scratch on each call. Failed joins and role mismatches
        /// are logged, never thrown.
        /// </summary>
        public bool Load()
        {
            _itemDictionary = new Dictionary<int, ItemData>();
            ItemData itemData;
            foreach (ItemTemplateRow template in ItemTemplateTable.Instance().GetAll())
            {
                itemData = new ItemData();
                // The role index is set first so the kind checks below can test it; an unknown
                // role becomes 255 and fails every check.
                itemData.Value(GetRoleAttrIndex(template.GetRole()));
                itemData.Source(template);
                // Templates with id 0 are left out of the catalog, and a later template with a
                // repeated id replaces the earlier one.
                if (0 != itemData.Source().GetId())
                {
                    _itemDictionary[itemData.Source().GetId()] = itemData;
                }
            }

            _categoryDictionary = new Dictionary<int, ItemCategory>();
            ItemData itemDataOfCategory;
            ItemCategory category;
            foreach (EquipRow row in EquipTable.Instance().GetAll())
            {
                itemDataOfCategory = null;
                // Rows join to templates by attr id. A row with no template is logged and skipped;
                // a row whose template has the wrong role is logged but still wrapped.
                if (_itemDictionary.TryGetValue(row.GetAttrId(), out itemDataOfCategory))
                {
                    if (null != itemDataOfCategory)
                    {
                        if (!itemDataOfCategory.IsOne())
                        {
                            log.Error(StringTable.CachedText445());
                        }
                        category = new ItemCategory();
                        ((ItemData)category).Value(itemDataOfCategory.Value());
                        category.Source(itemDataOfCategory.Source());
                        category.Value(GetRaceAttrIndex(row.GetName()));
                        category.Detail(row);
                        if (0 != itemDataOfCategory.Source().GetId())
                        {
                            // Replaces the plain entry so Find returns the category. If two rows
                            // share an attr id, the later row wins in both dictionaries.
                            _itemDictionary[itemDataOfCategory.Source().GetId()] = category;
                            _categoryDictionary[itemDataOfCategory.Source().GetId()] = category;
                        }
                    }
                }
                else
                {
                    log.ErrorFormat(StringTable.CachedText446(), row.GetAttrId());
                }
            }

            _assignmentDictionary = new Dictionary<int, Assignment>();
            ItemData itemDataOfAssignment;
            Assignment assignment;
            foreach (GemRow task in GemTable.Instance().GetAll())
            {
                itemDataOfAssignment = null;
                // Because each pass reads from _itemDictionary, a template already wrapped by an
                // earlier pass is found in its wrapped form. Its role index and template carry
                // over, and the new wrapper replaces it, so the last table to claim an id decides
                // what Find returns.
                if (_itemDictionary.TryGetValue(task.GetAttrId(), out itemDataOfAssignment))
                {
                    if (null != itemDataOfAssignment)
                    {
                        // Gem rows expect role index 5. The exam, milestone and unit passes below
                        // expect 3, 10 and 6, and the category pass expects 1.
                        if (!itemDataOfAssignment.IsFive())
                        {
                            log.Error(StringTable.CachedText447());
                        }
                        assignment = new Assignment();
                        // Resolves to ItemData.Value(byte), because Assignment hides only the
                        // getter.
                        assignment.Value(itemDataOfAssignment.Value());
                        assignment.Source(itemDataOfAssignment.Source());
                        assignment.Task(task);
                        if (0 != itemDataOfAssignment.Source().GetId())
                        {
                            _itemDictionary[itemDataOfAssignment.Source().GetId()] = assignment;
                            _assignmentDictionary[itemDataOfAssignment.Source().GetId()] = assignment;
                        }
                    }
                }
                else
                {
                    log.ErrorFormat(StringTable.CachedText448(), task.GetAttrId());
                }
            }

            _examDictionary = new Dictionary<int, Exam>();
            ItemData itemDataOfExam;
            Exam exam;
            foreach (RecordRow record in RecordTable.Instance().GetAll())
            {
                itemDataOfExam = null;
                if (_itemDictionary.TryGetValue(record.GetAttrId(), out itemDataOfExam))
                {
                    if (null != itemDataOfExam)
                    {
                        if (!itemDataOfExam.IsThree())
                        {
                            log.Error(StringTable.CachedText449());
                        }
                        exam = new Exam();
                        exam.Value(itemDataOfExam.Value());
                        exam.Source(itemDataOfExam.Source());
                        exam.Record(record);
                        if (0 != itemDataOfExam.Source().GetId())
                        {
                            _itemDictionary[itemDataOfExam.Source().GetId()] = exam;
                            _examDictionary[itemDataOfExam.Source().GetId()] = exam;
                        }
                    }
                }
                else
                {
                    log.ErrorFormat(StringTable.CachedText450(), record.GetAttrId());
                }
            }

            _projectDictionary = new Dictionary<int, Project>();
            ItemData itemDataOfProject;
            Project project;
            foreach (HolyEquipRow milestone in HolyEquipTable.Instance().GetAll())
            {
                itemDataOfProject = null;
                if (_itemDictionary.TryGetValue(milestone.GetAttrId(), out itemDataOfProject))
                {
                    if (null != itemDataOfProject)
                    {
                        if (!itemDataOfProject.IsTen())
                        {
                            log.Error(StringTable.CachedText451());
                        }
                        project = new Project();
                        project.Value(itemDataOfProject.Value());
                        project.Source(itemDataOfProject.Source());
                        project.Milestone(milestone);
                        if (0 != itemDataOfProject.Source().GetId())
                        {
                            _itemDictionary[itemDataOfProject.Source().GetId()] = project;
                            _projectDictionary[itemDataOfProject.Source().GetId()] = project;
                        }
                    }
                }
                else
                {
                    log.ErrorFormat(StringTable.CachedText452(), milestone.GetAttrId());
                }
            }

            _courseDictionary = new Dictionary<int, Course>();
            ItemData itemDataOfCourse;
            Course course;
            foreach (UnitRow unit in UnitTable.Instance().GetAll())
            {
                itemDataOfCourse = null;
                if (_itemDictionary.TryGetValue(unit.GetAttrId(), out itemDataOfCourse))
                {
                    if (null != itemDataOfCourse)
                    {
                        if (!itemDataOfCourse.IsSix())
                        {
                            log.Error(StringTable.CachedText453());
                        }
                        course = new Course();
                        course.Value(itemDataOfCourse.Value());
                        course.Source(itemDataOfCourse.Source());
                        course.Unit(unit);
                        if (0 != itemDataOfCourse.Source().GetId())
                        {
                            _itemDictionary[itemDataOfCourse.Source().GetId()] = course;
                            _courseDictionary[itemDataOfCourse.Source().GetId()] = course;
                        }
                    }
                }
                else
                {
                    log.ErrorFormat(StringTable.CachedText454(), unit.GetAttrId());
                }
            }

            // Returned no matter how many rows failed to join, so the result cannot signal partial
            // data.
            return true;
        }

        /// <summary>
        /// Returns the most specific wrapper for a template id, or null when the id is absent.
        /// Before Load runs the dictionary is null, and this throws NullReferenceException.
        /// </summary>
        public ItemData Find(int idx)
        {
            if (_itemDictionary.ContainsKey(idx)) return _itemDictionary[idx];
            return null;
        }

        /// <summary>
        /// Casts to int so that unsigned ids from callers use the same keys as the signed lookups.
        /// </summary>
        public ItemData Find(uint idx)
        {
            return Find((int)idx);
        }

        /// <summary>
        /// Returns only templates that were joined to a category row; a template id with just a
        /// plain entry gives null here.
        /// </summary>
        public ItemCategory FindPlan(int idx)
        {
            if (_categoryDictionary.ContainsKey(idx)) return _categoryDictionary[idx];
            return null;
        }

        // The names other callers use for Instance, Find and FindPlan.
        public static ItemManager GetInstance() { return _Instance; }
        public static ItemManager Get() { return _Instance; }
        public static ItemManager get() { return _Instance; }
        public static ItemManager instance { get { return _Instance; } }
        public ItemData GetItem(int idx) { return Find(idx); }
        public ItemData Get(int idx) { return Find(idx); }
        public ItemData GetItemData(int idx) { return Find(idx); }
        public ItemData GetItemData(uint idx) { return Find(idx); }
        public ItemCategory GetCategory(int idx) { return FindPlan(idx); }
        public ItemData Get4ShowItemOfReward(int idx) { return Find(idx); }
        public ItemData GetFriendInfo(int idx) { return Find(idx); }
        public ItemData GetItemByType(uint idx) { return Find(idx); }
        public ItemData CreateFromTable(uint idx) { return Find(idx); }
        public ItemData GetItemByBaseID(uint idx) { return Find(idx); }
        public ItemData GetShopItembase(int idx) { return Find(idx); }

        public Assignment FindTask(int idx)
        {
            if (_assignmentDictionary.ContainsKey(idx)) return _assignmentDictionary[idx];
            return null;
        }

        public Exam FindExam(int idx)
        {
            if (_examDictionary.ContainsKey(idx)) return _examDictionary[idx];
            return null;
        }

        /// <summary>
        /// Linear search using string equality. It returns the first matching position, or logs the
        /// value and returns 255 when nothing matches.
        /// </summary>
        private byte GetRoleAttrIndex(string value)
        {
            for (int i = 0; i < ElementTypes.RoleAttrs.Length; ++i)
            {
                if (value == ElementTypes.RoleAttrs[i]) return (byte)i;
            }
            log.ErrorFormat(StringTable.CachedText455(), value);
            return 255;
        }

        private byte GetRaceAttrIndex(string value)
        {
            for (int i = 0; i < ElementTypes.RaceAttrs.Length; ++i)
            {
                if (value == ElementTypes.RaceAttrs[i]) return (byte)i;
            }
            log.ErrorFormat(StringTable.CachedText456(), value);
            return 255;
        }

        /// <summary>
        /// Returns true as soon as one affix id resolves to an ItemTable row. It returns false for
        /// a null item, for extra data that is not EquipmentData, or when no id resolves. Unlike
        /// ComputeScore, it does not skip id 0.
        /// </summary>
        public bool HasMatchingItems(EquipItem item)
        {
            if (item == null)
            {
                return false;
            }
            EquipmentData equipmentData = item.Extra.Data as EquipmentData;
            if (equipmentData == null)
            {
                return false;
            }
            for (int i = 0; i < equipmentData.AffixIds.Length; i++)
            {
                int idx = equipmentData.AffixIds[i];
                ItemRow itemRow = ItemTable.Instance().Find(idx);
                if (itemRow != null)
                {
                    return true;
                }
            }
            return false;
        }

        // 计算装备评分
        public int ComputeScore(EquipItem item)
        {
            ItemCategory category;
            float power;
            float defense;
            float resistance;
            float evasion;
            float critical;
            StatSetter setter;

            StatBlock score = new StatBlock();
            if (item == null)
            {
                return 0;
            }

            // Only an item whose template category id maps to a category wrapper is scored; any
            // other item scores 0.
            category = Instance().FindPlan((int)item.Template.CategoryId);
            if (category == null || category.Source() == null)
            {
                return 0;
            }

            score.Power = 0;
            score.Vitality = 0;
            score.Defense = 0;
            score.Resistance = 0;
            score.Accuracy = 0;
            score.Evasion = 0;
            score.Critical = 0;
            score.CriticalRate = 0;
            score.Block = 0;
            score.Focus = 0;
            score.Haste = 0;
            score.Tenacity = 0;
            score.Recovery = 0;
            score.Regen = 0;
            score.Drain = 0;
            score.Barrier = 0;
            score.Sustain = 0;
            score.Cleave = 0;
            score.Reflect = 0;
            score.Shield = 0;
            score.Pierce = 0;
            score.Harvest = 0;
            score.Fortune = 0;
            score.Luck = 0;
            score.Bonus = 0;
            score.Boost = 0;

            setter = new StatSetter(score.Apply);

            // Source resolves to ItemCategory's EquipRow here, so the base stats come from the
            // category row rather than the role template.
            power = category.Source().GetPower();
            defense = category.Source().GetDefense();
            resistance = category.Source().GetResistance();
            evasion = category.Source().GetEvasion();
            critical = category.Source().GetCritical();

            // Names and values pair by position. If the two lists differ in length, every bonus is
            // ignored.
            if (category.Source().GetBonusAttrs().Count == category.Source().GetBonusValues().Count)
            {
                for (int i = 0; i < category.Source().GetBonusAttrs().Count; i++)
                {
                    setter(category.Source().GetBonusAttrs()[i], category.Source().GetBonusValues()[i]);
                }
            }

            EquipmentData equipmentData = item.Extra.Data as EquipmentData;
            if (equipmentData != null)
            {
                // Each non-zero affix id adds its ItemTable row's affix pairs. Missing rows, and
                // rows whose lists differ in length, add nothing.
                foreach (ushort affixId in equipmentData.AffixIds)
                {
                    if (affixId != 0)
                    {
                        ItemRow itemRow = ItemTable.Instance().Find(affixId);
                        if (itemRow != null && itemRow.GetAffixes().Count == itemRow.GetAffixValues().Count)
                        {
                            for (int i = 0; i < itemRow.GetAffixes().Count; i++)
                            {
                                setter(itemRow.GetAffixes()[i], itemRow.GetAffixValues()[i]);
                            }
                        }
                    }
                }
            }

            // Boost, summed from bonus and affix attributes, scales only the five base stats read
            // above. Bonus amounts already added to these fields are not scaled.
            score.Power += power * (1 + score.Boost);
            score.Defense += defense * (1 + score.Boost);
            score.Resistance += resistance * (1 + score.Boost);
            score.Evasion += evasion * (1 + score.Boost);
            score.Critical += critical * (1 + score.Boost);

            // With Power 100, Harvest 2 and Fortune 0, damage is (100 + 30) × 2 = 260. Harvest and
            // Fortune also count toward toughness on the next line.
            float damage = (score.Power + score.Harvest * 15 + score.Fortune * 15) * 2;
            float toughness = (score.Vitality + score.Defense + score.Resistance + score.Shield * 3 + score.Pierce * 3) * 14 + (score.Accuracy + score.Evasion + score.Critical + score.Harvest + score.Fortune) * 53 * 0.5f;
            // CriticalRate and Block are stored scaled by 0.01, so a raw CriticalRate of 10
            // becomes 0.1. With Block 0 and damage 260, crit is 0.1 × 0.5 × 260 × 0.01 = 0.13.
            float crit = (score.CriticalRate + score.Block) * 0.5f * damage * 0.01f;
            float speed = (score.Focus + score.Haste + score.Tenacity) * 7 + score.Recovery * 432;
            float regen = score.Regen * 366 + score.Drain * 1344;
            // Luck counts ten times in both terms, so one point of Luck adds 40 + 45 = 85 before
            // the final scaling.
            float sustain = (score.Barrier + score.Luck * 10) * 4 + (score.Sustain + score.Luck * 10) * 4.5f;
            float reflect = score.Cleave * 14 + score.Reflect * 53;
            float bonus = score.Bonus * 19;
            // The weighted sum is scaled by 0.1, and the int cast truncates toward zero: a sum of
            // 1234.9 becomes 123.49, which returns 123.
            float result = (damage + toughness + crit + speed + regen + sustain + reflect + bonus) * 0.1f;
            return (int)(result);
        }

        /// <summary>
        /// Accumulator for attribute totals. Its fields start at zero and grow through Apply, and
        /// ComputeScore adds the boosted base stats afterward.
        /// </summary>
        private sealed class StatBlock
        {
            public float Power;
            public float Vitality;
            public float Defense;
            public float Resistance;
            public float Accuracy;
            public float Evasion;
            public float Critical;
            public float CriticalRate;
            public float Block;
            public float Focus;
            public float Haste;
            public float Tenacity;
            public float Recovery;
            public float Regen;
            public float Drain;
            public float Barrier;
            public float Sustain;
            public float Cleave;
            public float Reflect;
            public float Shield;
            public float Pierce;
            public float Harvest;
            public float Fortune;
            public float Luck;
            public float Bonus;
            public float Boost;

            /// <summary>
            /// Adds value to the first field whose name matches. Null and unrecognized names are
            /// ignored, and repeated names add up. Percentage-style attributes are stored scaled by
            /// 0.01, so a raw 15 adds 0.15.
            /// </summary>
            public void Apply(string name, float value)
            {
                if (name == null)
                {
                    return;
                }
                if (name == StringTable.CachedText457()) Power += value;
                else if (name == StringTable.CachedText458()) Vitality += value;
                else if (name == StringTable.CachedText459()) Defense += value;
                else if (name == StringTable.CachedText460()) Resistance += value;
                else if (name == StringTable.CachedText461()) Accuracy += value;
                else if (name == StringTable.CachedText462()) Evasion += value;
                else if (name == StringTable.CachedText463()) Critical += value;
                else if (name == StringTable.ResourceString161()) CriticalRate += value * 0.01f;
                else if (name == StringTable.ResourceString162()) Block += value * 0.01f;
                else if (name == StringTable.CachedText464()) Focus += value;
                else if (name == StringTable.CachedText465()) Haste += value;
                else if (name == StringTable.CachedText466()) Tenacity += value;
                else if (name == StringTable.ResourceString163()) Recovery += value * 0.01f;
                else if (name == StringTable.ResourceString159()) Regen += value * 0.01f;
                else if (name == StringTable.ResourceString160()) Drain += value * 0.01f;
                else if (name == StringTable.CachedText467()) Barrier += value;
                else if (name == StringTable.CachedText468()) Sustain += value;
                else if (name == StringTable.CachedText469()) Cleave += value;
                else if (name == StringTable.CachedText470()) Reflect += value;
                else if (name == StringTable.CachedText471()) Shield += value;
                else if (name == StringTable.CachedText472()) Pierce += value;
                else if (name == StringTable.CachedText473()) Harvest += value;
                else if (name == StringTable.CachedText474()) Fortune += value;
                else if (name == StringTable.CachedText475()) Luck += value;
                else if (name == StringTable.ResourceString164()) Boost += value * 0.01f;
                else if (name == StringTable.ResourceString165()) Bonus += value * 0.01f;
            }
        }
    }
}
