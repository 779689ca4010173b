/*
 * Loads one texture per TextureLoader and keeps it. List items that ask before it arrives are
 * queued and all get it when it loads, later items get it at once, and Destroy cancels a pending
 * load.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI.UICommon;

namespace Game.UI
{
    /// <summary>
    /// The ID info.
    /// 存放精灵和字符串的唯一标识
    /// </summary>
    public class PetIDInfo
    {
        public int PetID = 0;      //唯一标识：SpriteId
    }

    /// <summary>
    /// 图片资源管理，同一个id只读取一次放在缓存。
    /// </summary>
    public class TextureLoader
    {
        public string texturePath = string.Empty;
        public Texture tex = null;               //声明一个贴图
        /// <summary>
        /// Nonzero once a load task has started; zero means no request has been made yet.
        /// </summary>
        private uint taskId = 0;
        private List<IXUIListItem> pictureList = new List<IXUIListItem>();  //招回列表

        /// <summary>
        /// 资源读取
        /// </summary>
        public void LoadTexture(string path)   //获取贴图
        {
            if (tex == null && taskId == 0)
            {
                taskId = ResourceManager.Instance.AddTaskUI(path, OnLoadTextureFinished);//当前
                texturePath = path;                                       //存储当前请求的path
            }
        }

        public void SetPictureTexture(IXUIListItem listItem, string path) //贴图设置
        {
            if (tex != null)
            {
                listItem.SetTextureIcon(tex);
            }
            else
            {
                texturePath = path;
                pictureList.Add(listItem);        //贴图控件放入列表
                // Only the first waiting item starts a load; later items just join the queue.
                if (taskId == 0)
                {
                    taskId = ResourceManager.Instance.AddTaskUI(path, OnLoadTextureFinished);
                }
            }
        }

        private void OnLoadTextureFinished(Object obj)
        {
            // A null result leaves the queue and the task id as they are.
            if (null == obj)
                return;
            tex = obj as Texture;
            // Queued items get the texture only if one of these dialogs is open; the queue is
            // cleared either way.
            if (DlgPetMainUi.singleton.IsVisibleAndPrepared()|| DlgAward.singleton.IsVisibleAndPrepared())//总界面 
            {
                for (int i = 0; i < pictureList.Count; i++)
                {
                    pictureList[i].SetTextureIcon(tex);
                }
            }
            pictureList.Clear();        //清空列表
        }


        public void Destroy()
        {
            if (taskId != 0)
            {
                ResourceManager.Instance.RemoveTask(taskId, OnLoadTextureFinished);
                taskId = 0;
            }
        }

    }
}
