/*
 * Reads quest definitions from a versioned binary file into the single TaskManager, keyed by id,
 * and maps each prerequisite id to the quest that follows it. Each Task reads its fixed sections
 * in turn from the shared BinaryReader. Its TaskDialog is built from a per-id string file of
 * bracketed keys, and only when asked for. OptTaskDialogLoad drops dialogs for up to ten earlier
 * quests, then loads dialogs forward along the chain of follow-ups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using log4net;



namespace Game
{
	class TaskDialog
	{
		public class DialogInfo
		{
			public DialogNpcType Npc;
			public UInt32 NpcId;
			public DialogPos Pos;
			public string DialogContent;
			public DialogAction Action;
		}

		public enum DialogType
		{
			NpcDialog = 0,
			Undone,
			Success,
			Failed,
		}

		public enum DialogNpcType
		{
			Npc = 0,
			Me,
		}

		public enum DialogPos
		{
			Left = 0,
			Right,
		}

		public enum DialogAction
		{
			Next = 0,
			Link,
			Complete,
			Pass,
		}


		public string Intro
		{
			set;
			get;
		}

        public string Hint
        {
            set;
            get;
        }

		public string Name
		{
			set;
			get;
		}

		public DialogInfo[] NpcDialog
		{
			set;
			get;
		}

		public DialogInfo[] Undone
		{
			set;
			get;
		}

		public DialogInfo[] Success
		{
			set;
			get;
		}

		public string[] Hints
		{
			set;
			get;
		}

		public string TalkFailed
		{
			set;
			get;
		}

        /// <summary>
        /// Any string Convert.ToInt32 rejects, such as "abc" or a number past Int32 range, yields 0
        /// instead of an exception.
        /// </summary>
        public int GetIntFromStr(string str)
        {
            int nRetV = 0;
            try
            {
                nRetV = Convert.ToInt32(str);
            }
            catch (Exception)
            { 
                nRetV = 0;
            }
            return nRetV;

        }
        

		/// <summary>
		/// Fills every slot of dest, with keys built from DialogName, the field and the index; for
		/// NpcDialog slot 2 it reads "[NpcDialog2]", "[NpcDialogNpcType2]", "[NpcDialogNpcid2]" and
		/// so on. A numeric value that doesn't parse becomes 0, which casts to Npc, Left and Next.
		/// </summary>
		public void LoadDailogInfo(StringFileReader r, string DialogName,DialogInfo[] dest)
		{
			for (int i = 0; i != dest.Length;++i )
			{
				dest[i] = new DialogInfo();
				dest[i].DialogContent = r.GetString( string.Format( "[{0}{1}]",DialogName, i));
                dest[i].Npc = (DialogNpcType)GetIntFromStr(r.GetString(string.Format("[{0}NpcType{1}]", DialogName, i)));
                dest[i].NpcId = (UInt32)GetIntFromStr(r.GetString(string.Format("[{0}Npcid{1}]", DialogName, i)));
                dest[i].Pos = (DialogPos)GetIntFromStr(r.GetString(string.Format("[{0}DialogPos{1}]", DialogName, i)));
                dest[i].Action = (DialogAction)GetIntFromStr(r.GetString(string.Format("[{0}DialogAction{1}]", DialogName, i)));
			  
			}


		}

        


		/// <summary>
		/// Returns false only when the string file can't be read, leaving the properties as they
		/// were. Otherwise Hints always has three entries, and each dialog array is sized by its
		/// MaxNum key, so an unparsable count gives an empty array.
		/// </summary>
		public bool Load(uint id, int type)
		{
			string strPath = ResourceManager.GetPath( string.Format( TaskDialogFileFormat, id ));
			StringFileReader r = new StringFileReader();

			if (!r.ReadFile(strPath))
				return false;

			this.Name = r.GetString("[Name]");
            this.Intro = r.GetString("[Intro]");

			this.Hints = new  string[3];
			for (int i = 0;i!=3;++i)
			{
				this.Hints[i] = r.GetString(string.Format("[Hint{0}]", i));
			}

			Int32 MaxCount = GetIntFromStr( r.GetString("[NpcDialogMaxNum]") );
			this.NpcDialog = new  DialogInfo[ MaxCount ];
			LoadDailogInfo(r, "NpcDialog", this.NpcDialog);

			MaxCount = GetIntFromStr( r.GetString("[UndoneMaxNum]") ) ;
			this.Undone = new DialogInfo[MaxCount ];
			LoadDailogInfo(r, "Undone", this.Undone);

			MaxCount = GetIntFromStr(r.GetString("[SuccessMaxNum]") );
			this.Success = new DialogInfo[MaxCount ];
			LoadDailogInfo(r, "Success", this.Success);
			return true;
		}
		public const string SelfNameFlag = "{me}";

		public const int MaxDialogNum = 10;
		public const int MaxHintNum = 3;


		/// <summary>
		/// For id 12 this gives "config/task/12.string" before ResourceManager.GetPath resolves it.
		/// </summary>
		const string TaskDialogFileFormat = "config/task/{0}.string";


		/// <summary>
		/// One position per DialogType, four slots from NpcDialog through Failed, so the enum value
		/// indexes the array directly.
		/// </summary>
		private int[] m_Indexs = new int[(int)DialogType.Failed + 1];

		public void ResetDialog(DialogType type)
		{
			m_Indexs[(int)type] = 0;
		}

		public void ResetAllDialog()
		{
			for (int i = 0; i < m_Indexs.Length;++i)
			{
				m_Indexs[i] = 0;
			}

		}

	}





	class Task
	{
		public TaskBase Base
		{
			get { return m_Base; }
		}

		public TaskAccept Accept
		{
			get { return m_Accept; }
		}

		public TaskFailed Failed
		{
			get { return m_Failed; }
		}

		public TaskComplete Complete
		{
			get { return m_Complete; }
		}

		public TaskReward Reward
		{
			get { return m_Reward; }
		}

        public void UnLoadDialog()
        {
            m_Dialog = null;
        }

        /// <summary>
        /// Returns true only when this call created the dialog, whether or not its file was read;
        /// an existing dialog is kept and false is returned.
        /// </summary>
        public bool TryLoadDialog()
        {
            if (m_Dialog == null)
            {
                m_Dialog = new TaskDialog();
                m_Dialog.Load(this.Base.Id, m_Base.Type);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Preloading is expected to have filled m_Dialog already, so a load here still returns the
        /// dialog but logs an error to flag the missed preload.
        /// </summary>
        public TaskDialog Dialog
        {
            get
            {
               
                bool bLoaded = TryLoadDialog();
                if (bLoaded)
                {
                    m_Log.ErrorFormat("[TaskPreload]access unload task, taskid:{0}", this.m_Base.Id);
                }
                return m_Dialog;
            }
        }


        public void ClearDialog()
        {
            m_Dialog = null;
        }
          
		/// <summary>
		/// Sections must be read in the order they were written to the stream; reading stops at the
		/// first section that fails.
		/// </summary>
		public bool Load( System.IO.BinaryReader r )
		{
			if(r == null)
				return false;
			if(!m_Base.Load(r))
				return false;
			if(!m_Accept.Load(r))
				return false;
			if(!m_Failed.Load(r))
				return false;
			if(!m_Complete.Load(r))
				return false;
		   if(!m_Reward.Load(r))
			return false;
			return true;
		}

		TaskBase m_Base = new TaskBase();
		TaskAccept m_Accept = new TaskAccept();
		TaskFailed m_Failed = new TaskFailed();
		TaskComplete m_Complete = new TaskComplete();
		TaskReward m_Reward = new TaskReward();
		TaskDialog m_Dialog = null;

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Task)); 
	};

	class TaskManager
	{
		const string TaskDataFile = "config/task/task.data";
		private const Int32 Version = 1;

		public static TaskManager Instance
		{
			get { return m_Instance; }
		}

		/// <summary>
		/// Layout is an Int32 version, an Int32 task count, then that many task records read one
		/// after another from the same reader.
		/// </summary>
		public bool Load()
		{
            m_dTaskRelation.Clear();
			m_Tasks.Clear();
			string strPath = ResourceManager.GetPath( TaskDataFile );
			if (!System.IO.File.Exists(strPath))
				return false;

			System.IO.FileStream fs = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			System.IO.BinaryReader map = new System.IO.BinaryReader(fs);
			try
			{

			if (map.ReadInt32() != Version )
			{
				map.Close();
				fs.Close();

				return false;
			}

			int iSize = map.ReadInt32();
			for (int i = 0; i < iSize; ++i)
			{
				Task t = new Task();
				if (t.Load(map))
				{
					// If an id repeats, the first task keeps the slot and later ones are dropped.
					if (!m_Tasks.ContainsKey(t.Base.Id))
					{
						m_Tasks.Add(t.Base.Id, t);
					}
				}
				else
				{
					return false;
				}

                // Links a prerequisite to its follow-up. If tasks 5 and 6 both name 3 as
                // prerequisite, 3 maps to 5 and task 6 is only logged.
                if (!m_dTaskRelation.ContainsKey(t.Accept.PreTaskId))
                {
                    m_dTaskRelation[t.Accept.PreTaskId] = t.Base.Id;
                }
                else
                {
                    m_Log.ErrorFormat("duplicate pretask pretask{0} aftask{1}, curtask:{2}",t.Accept.PreTaskId, m_dTaskRelation[t.Accept.PreTaskId] ,t.Base.Id);
                }

			}
			map.Close();
			fs.Close();

			return true;
			}
			catch (EndOfStreamException)
			{
				return false;
			}
			finally
			{
				map.Close();
				fs.Close();
			}
		}


		public void Release()
		{
            m_dTaskRelation.Clear();
			m_Tasks.Clear();
		}

        private static readonly ILog m_Log = LogManager.GetLogger(typeof(TaskManager)); 

        Dictionary<UInt32, Task> m_Tasks = new Dictionary<UInt32, Task>();
        /// <summary>
        /// Maps a prerequisite task id to the single follow-up task id kept for it; PreLoadTask
        /// walks it forward.
        /// </summary>
        Dictionary<UInt32, UInt32> m_dTaskRelation = new Dictionary<UInt32, UInt32>();////<taskid relation
        

        public Task GetTask(UInt32 id)
		{
			if (m_Tasks.ContainsKey(id))
			{
				return m_Tasks[id];
			}
			return null;
		}

        /// <summary>
        /// Starts at uId's prerequisite, so uId's own dialog stays. For chain 1→2→3, where task 1's
        /// prerequisite is not a known id, calling with 3 unloads 2, then 1, and then stops at the
        /// unknown id with i = 2. No more than ten steps are taken.
        /// </summary>
        public void UnLoadPreTasks(UInt32 uId)
        {
            if (m_Tasks.ContainsKey(uId))
            {
                int i = 0;
                UInt32 uTempId = m_Tasks[uId].Accept.PreTaskId;
                for (; i < 10; i++)
                {
                 
                    if (!m_Tasks.ContainsKey(uTempId))
                    {
                        break;
                    }
                 
                    m_Tasks[uTempId].UnLoadDialog(); 
                     
                    uTempId = m_Tasks[uTempId].Accept.PreTaskId;
                }

                m_Log.InfoFormat("[TaskPreload]unload {0} task form {1}", i, uId);
                
            }
        }


        /// <summary>
        /// Loads uId's dialog, then follows m_dTaskRelation forward, covering at most eleven tasks.
        /// It stops at an unknown id or at a task with no recorded follow-up. i counts the steps
        /// taken and j the steps whose dialog was newly created.
        /// </summary>
        public void PreLoadTask(UInt32 uId)
        {
            int i = 0;
            UInt32 uTempId = uId;
            int j = 0;
            for (; i <= 10; i++)
            {
                bool bLoad = false;
                if (!m_Tasks.ContainsKey(uTempId))
                {
                    break;
                }
                bLoad = m_Tasks[uTempId].TryLoadDialog();
                

                if (!m_dTaskRelation.ContainsKey(uTempId))
                {
                    break;
                }
                uTempId = m_dTaskRelation[uTempId];
                if (bLoad)
                {
                    ++j;
                }
            }
            m_Log.InfoFormat("[TaskPreload]Preload {0}:{1} task form task {2}", i, j, uId);
        }

        /// <summary>
        /// Releasing earlier dialogs first, then loading forward from uTaskId, keeps resident
        /// dialogs limited to the current task and the ones that follow it.
        /// </summary>
        public void OptTaskDialogLoad(UInt32 uTaskId)
        {
            UnLoadPreTasks(uTaskId);
            PreLoadTask(uTaskId);
        }
        /// <summary>
        /// Created once when the type is initialised; Load must still be called before GetTask
        /// returns anything.
        /// </summary>
        static readonly TaskManager m_Instance = new TaskManager();
	}
}
