/*
 * Holds thirty-one values (fourteen ints, twelve strings and five floats) and moves them through a
 * Catalog.ItemInfo. Dispatch writes each value through its public getter, and Notify reads them
 * back in the same sequence and stores each through a private setter. The calls pass no field
 * names, so a value's position in the sequence is its only identity. Both methods must therefore
 * list the fields in the same order, with matching Int, String and Float calls. A fresh instance
 * holds 0, 0f and null until Notify runs.
 */
#pragma warning disable 1591

namespace Records
{
    using System;

    /// <summary>
    /// Every value has a public getter and a private setter, so outside code can read the record
    /// but only Notify changes it.
    /// </summary>
    public class RecordEntry : Dispatch.IDispatchTarget
    {
        /// <summary>
        /// Backing fields, declared in the order Dispatch writes them; each keeps its default (0,
        /// 0f or null) until Notify assigns it.
        /// </summary>
        private int version;
        private string title;
        private int width;
        private int height;
        private int posX;
        private int posY;
        private string description;
        private int priority;
        private string author;
        private int rank;
        private string category;
        private int weight;
        private string label;
        private int depth;
        private string tag;
        private int order;
        private string note;
        /// <summary>
        /// One of only five float fields, with opacity, speed, ratio and threshold; these go
        /// through WriteFloat and ReadFloat, and every other field goes through the Int or String
        /// calls.
        /// </summary>
        private float scale;
        private int level;
        private string code;
        private float opacity;
        private int slot;
        private string caption;
        private float speed;
        private int limit;
        private string path;
        private float ratio;
        private int index;
        private string comment;
        private float threshold;
        private string footer;

        /// <summary>
        /// Writes all thirty-one values to stream, one call per field, in a fixed sequence that Notify
        /// mirrors line for line. Strings go out as held, null included, with no check here.
        /// </summary>
        public void Dispatch(global::Catalog.ItemInfo stream)
        {
            // Version goes first, and Notify reads it first too; moving it shifts every value
            // after it.
            stream.WriteInt(this.Version());
            stream.WriteString(this.Title());
            stream.WriteInt(this.Width());
            stream.WriteInt(this.Height());
            stream.WriteInt(this.PosX());
            stream.WriteInt(this.PosY());
            stream.WriteString(this.Description());
            stream.WriteInt(this.Priority());
            stream.WriteString(this.Author());
            stream.WriteInt(this.Rank());
            stream.WriteString(this.Category());
            stream.WriteInt(this.Weight());
            stream.WriteString(this.Label());
            stream.WriteInt(this.Depth());
            stream.WriteString(this.Tag());
            stream.WriteInt(this.Order());
            stream.WriteString(this.Note());
            // Scale is the first float, at position eighteen after ten ints and seven strings.
            // Changing WriteFloat to another type here would misalign everything that follows.
            stream.WriteFloat(this.Scale());
            stream.WriteInt(this.Level());
            stream.WriteString(this.Code());
            // Opacity sits between code and slot; its position must match SetOpacity's read in
            // Notify.
            stream.WriteFloat(this.Opacity());
            stream.WriteInt(this.Slot());
            stream.WriteString(this.Caption());
            stream.WriteFloat(this.Speed());
            stream.WriteInt(this.Limit());
            stream.WriteString(this.Path());
            stream.WriteFloat(this.Ratio());
            stream.WriteInt(this.Index());
            stream.WriteString(this.Comment());
            stream.WriteFloat(this.Threshold());
            // Footer is the last value written. A new field must go in at the same position here
            // and in Notify.
            stream.WriteString(this.Footer());
        }

        /// <summary>
        /// Reads values from stream in exactly the order Dispatch wrote them and stores each through
        /// its setter. Nothing here checks types or counts. If a Read call throws partway, the
        /// setters already run keep their new values, so the record is left partly updated.
        /// </summary>
        public void Notify(global::Catalog.ItemInfo stream)
        {
            // Reading version first matches the first write in Dispatch.
            this.SetVersion(stream.ReadInt());
            this.SetTitle(stream.ReadString());
            this.SetWidth(stream.ReadInt());
            this.SetHeight(stream.ReadInt());
            this.SetPosX(stream.ReadInt());
            this.SetPosY(stream.ReadInt());
            this.SetDescription(stream.ReadString());
            this.SetPriority(stream.ReadInt());
            this.SetAuthor(stream.ReadString());
            this.SetRank(stream.ReadInt());
            this.SetCategory(stream.ReadString());
            this.SetWeight(stream.ReadInt());
            this.SetLabel(stream.ReadString());
            this.SetDepth(stream.ReadInt());
            this.SetTag(stream.ReadString());
            this.SetOrder(stream.ReadInt());
            this.SetNote(stream.ReadString());
            // Scale is read as a float at position eighteen, matching WriteFloat in Dispatch. A
            // ReadInt here would misalign every later value.
            this.SetScale(stream.ReadFloat());
            this.SetLevel(stream.ReadInt());
            this.SetCode(stream.ReadString());
            this.SetOpacity(stream.ReadFloat());
            this.SetSlot(stream.ReadInt());
            this.SetCaption(stream.ReadString());
            // Speed is read as a float between caption and limit, mirroring the write order.
            this.SetSpeed(stream.ReadFloat());
            this.SetLimit(stream.ReadInt());
            this.SetPath(stream.ReadString());
            this.SetRatio(stream.ReadFloat());
            this.SetIndex(stream.ReadInt());
            this.SetComment(stream.ReadString());
            // Threshold is the last float; only footer follows it.
            this.SetThreshold(stream.ReadFloat());
            // Footer is read last. Any data left in stream after this is not consumed here.
            this.SetFooter(stream.ReadString());
        }

        /// <summary>
        /// Reads nothing from the context and changes no field, so calling it before or after
        /// Notify leaves the record the same.
        /// </summary>
        public void Apply(global::Session.SessionContext context)
        {
        }

        /// <summary>
        /// Dispatch writes version through this getter; it returns 0 until Notify has run.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Version()
        {
            return this.version;
        }

        /// <summary>
        /// Private, so only Notify assigns version.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void SetVersion(int value)
        {
            this.version = value;
        }

        /// <summary>
        /// May return null until Notify sets it, or if null was stored.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string Title()
        {
            return this.title;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetTitle(string value)
        {
            this.title = value;
        }

        /// <summary>
        /// Returns the stored int as is; no range is enforced on width or height.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Width()
        {
            return this.width;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetWidth(int value)
        {
            this.width = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Height()
        {
            return this.height;
        }

        /// <summary>
        /// Assigns any int, including negatives, without validation.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void SetHeight(int value)
        {
            this.height = value;
        }

        /// <summary>
        /// PosX and PosY are plain ints with no bounds.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int PosX()
        {
            return this.posX;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPosX(int value)
        {
            this.posX = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int PosY()
        {
            return this.posY;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPosY(int value)
        {
            this.posY = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Description()
        {
            return this.description;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetDescription(string value)
        {
            this.description = value;
        }

        /// <summary>
        /// Returns 0 until Notify sets a priority.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Priority()
        {
            return this.priority;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPriority(int value)
        {
            this.priority = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Author()
        {
            return this.author;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetAuthor(string value)
        {
            this.author = value;
        }

        /// <summary>
        /// The stored rank is returned unchanged; nothing in this class orders or compares records
        /// by it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Rank()
        {
            return this.rank;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetRank(int value)
        {
            this.rank = value;
        }

        /// <summary>
        /// May be null; Dispatch passes null straight to WriteString.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string Category()
        {
            return this.category;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetCategory(string value)
        {
            this.category = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Weight()
        {
            return this.weight;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetWeight(int value)
        {
            this.weight = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Label()
        {
            return this.label;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetLabel(string value)
        {
            this.label = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Depth()
        {
            return this.depth;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetDepth(int value)
        {
            this.depth = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Tag()
        {
            return this.tag;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetTag(string value)
        {
            this.tag = value;
        }

        /// <summary>
        /// Returns the stored order value; it has no effect on the write sequence, which Dispatch
        /// hard-codes.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Order()
        {
            return this.order;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetOrder(int value)
        {
            this.order = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Note()
        {
            return this.note;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetNote(string value)
        {
            this.note = value;
        }

        /// <summary>
        /// Returns 0f until Notify assigns scale.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public float Scale()
        {
            return this.scale;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetScale(float value)
        {
            this.scale = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Level()
        {
            return this.level;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetLevel(int value)
        {
            this.level = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Code()
        {
            return this.code;
        }

        /// <summary>
        /// Stores whatever string ReadString returned, null included.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void SetCode(string value)
        {
            this.code = value;
        }

        /// <summary>
        /// Opacity is a float; it returns whatever value was read, with no clamping.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public float Opacity()
        {
            return this.opacity;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetOpacity(float value)
        {
            this.opacity = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int Slot()
        {
            return this.slot;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSlot(int value)
        {
            this.slot = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Caption()
        {
            return this.caption;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetCaption(string value)
        {
            this.caption = value;
        }

        /// <summary>
        /// Returns the stored speed; 0f by default.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public float Speed()
        {
            return this.speed;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetSpeed(float value)
        {
            this.speed = value;
        }

        /// <summary>
        /// Limit is a plain int; the class compares no value against it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Limit()
        {
            return this.limit;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetLimit(int value)
        {
            this.limit = value;
        }

        /// <summary>
        /// Returns the stored text; the class does not treat it as a file path.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string Path()
        {
            return this.path;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetPath(string value)
        {
            this.path = value;
        }

        /// <summary>
        /// Returns the stored float; nothing here relates it to width or height.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public float Ratio()
        {
            return this.ratio;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetRatio(float value)
        {
            this.ratio = value;
        }

        /// <summary>
        /// Returns 0 until Notify sets index.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int Index()
        {
            return this.index;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetIndex(int value)
        {
            this.index = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Comment()
        {
            return this.comment;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetComment(string value)
        {
            this.comment = value;
        }

        /// <summary>
        /// Returns the stored threshold; the class compares nothing against it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public float Threshold()
        {
            return this.threshold;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetThreshold(float value)
        {
            this.threshold = value;
        }

        /// <summary>
        /// Dispatch calls this getter last.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public string Footer()
        {
            return this.footer;
        }

        /// <summary>
        /// The last setter Notify calls, after which every field has been assigned from stream.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void SetFooter(string value)
        {
            this.footer = value;
        }
    }
}
