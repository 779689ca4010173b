/*
 * Builds a humanoid character's visible body from one of three outfits: a devil form, a dress or
 * armour. The devil form ranks above the dress, and the dress above armour. The Change and Refresh
 * methods record ids and show flags, swap the model file held in the single component and start or
 * stop matching overlay effects through EffectManager. They mark the model for rebuilding, and the
 * next Update calls that are not blocked by loading merge the component's skinned mesh into the
 * character's own SkinnedMeshRenderer, matching bones by name. SetPlayer must be called before any
 * outfit change, because model paths and effects read the character.
 */
using Game.Data;
using UnityEngine;
using System.Collections.Generic;
using log4net;


namespace Game
{
    public class HumanoidAvatar
    {
        private const int m_NotInitItemId = int.MinValue;
        /// <summary>
        /// Default ids of 0 make GetModelFile return an empty path, so no item means no model is
        /// added.
        /// </summary>
        private const int m_DefaultAmourId = 0;
        private const int m_DefaultDressId = 0;
        private const int m_DefaultDevilId = 0;

        /// <summary>
        /// Holds exactly one Element; every outfit change replaces the model in index 0.
        /// </summary>
        private List<Element> m_Components;

        public int m_AmourId;
        public int m_DressId;
        public int m_DevilId;

        private bool m_ShowDress;
        private bool m_ShowDevil;

        /// <summary>
        /// Each effect id is -1 when no effect is playing; otherwise it is the id from
        /// EffectManager.PlayEffect, used to stop it.
        /// </summary>
        private int m_DressEffectId;
        private int m_DevilEffectUpId;
        private int m_DevilEffectDownId;
        /// <summary>
        /// Set by every outfit change and cleared by Generate only when the rebuild actually runs.
        /// </summary>
        private bool m_NeedGenerateModel;
        /// <summary>
        /// The mesh this class last created; it is destroyed before each rebuild so old combined
        /// meshes are not kept alive.
        /// </summary>
        private Mesh m_CombinedMesh;
        public bool IsLoading
        {
            get
            {
                return IsLoadingComponent();
            }
        }
        /// <summary>
        /// Starts with one empty component and no playing effects; both show flags start false, so
        /// dress and devil models stay hidden until shown.
        /// </summary>
        public HumanoidAvatar()
        {
            List<Element> temp = new List<Element>(1);
            temp.Add(new Element());
            m_Components = temp;
            m_DressEffectId = -1;
            m_DevilEffectUpId = -1;
            m_DevilEffectDownId = -1;
            m_NeedGenerateModel = false;
        }

        Character m_Character;

        public void SetPlayer(Character c)
        {
            m_Character = c;
        }

        public void Init()
        {
            m_AmourId = 0;
            m_DressId = 0;
            m_DevilId = 0;
            return;
        }

        public void Release()
        {
            Reset();
            m_Character = null;
            return;
        }

        /// <summary>
        /// Stops the three overlay effects, releases the component and zeroes the ids; the show
        /// flags are left as they are.
        /// </summary>
        public void Reset()
        {
            if (m_DressEffectId != -1)
            {
                EffectManager.Instance.StopEffect(m_DressEffectId);
                m_DressEffectId = -1;
            }
            if (m_DevilEffectUpId != -1)
            {
                EffectManager.Instance.StopEffect(m_DevilEffectUpId);
                m_DevilEffectUpId = -1;
            }
            if (m_DevilEffectDownId != -1)
            {
                EffectManager.Instance.StopEffect(m_DevilEffectDownId);
                m_DevilEffectDownId = -1;
            }

            m_NeedGenerateModel = false;

            foreach (Element child in m_Components)
            {
                child.Release();
            }

            m_AmourId = 0;
            m_DressId = 0;
            m_DevilId = 0;
            return;
        }

        public void ResetModel()
        {
        }

        /// <summary>
        /// Generate returns early without clearing the flag while parts are loading, so the rebuild
        /// is retried on each Update until loading ends.
        /// </summary>
        public void Update()
        {
            if (m_NeedGenerateModel)
            {
                Generate();
            }
        }

      
        /// <summary>
        /// An id of 0 is ignored, so it cannot be used to take an outfit off.
        /// </summary>
        public void ChangeAvatarArmour(int armourId)
        {
            if (armourId != 0)
            {
                ChangeArmourImpl(armourId);
            }
        }

        public void ChangeAvatarDevil(int devilId)
        {
            if (devilId != 0)
            {
                ChangeDevilImpl(devilId);
            }
        }

        public void ChangeAvatarDress(int dressId)
        {
            if (dressId != 0)
            {
                ChangeDressImpl(dressId);
            }
        }
  
        //默认无恶魔 切换的时候换成true
        public void RefreshDevil(bool bShow)
        {
            // Acts only when the flag changes. Showing reapplies the stored devil id. Hiding stops
            // the burst effect and falls back to the dress if shown, otherwise to armour, then
            // plays the back effect if the character allows devil effects.
            if (bShow != m_ShowDevil)
            {
                m_ShowDevil = bShow;
                if (bShow)
                {
                    if (m_DevilId != 0)
                    {
                        ChangeDevilImpl(m_DevilId);
                        return;
                    }
                    return;
                }
                else
                {
                    RefreshDevilEffectUp(false);
                    if (m_ShowDress && m_DressId != 0)
                        ChangeDressImpl(m_DressId);
                    else if (m_AmourId != 0)
                        ChangeArmourImpl(m_AmourId);
                    RefreshDevilEffectDown(m_Character.ShowDevilEffect);
                }
            }
        }

        public void RefreshDress(bool bShow)
        {
            // Acts only on a change. Hiding drops to armour unless a devil form is showing,
            // because the devil model then stays on top.
            if (bShow != m_ShowDress)
            {
                m_ShowDress = bShow;

                if (bShow && m_DressId != 0)
                {
                    ChangeDressImpl(m_DressId);
                    return;
                }
                if (!bShow)
                {
                    RefreshDressEffect(false);
                    if (!(m_ShowDevil && m_DevilId != 0) && m_AmourId != 0)
                        ChangeArmourImpl(m_AmourId);
                }
            }
        }

        static readonly ILog m_Log = LogManager.GetLogger(typeof(HumanoidAvatar));

        /// <summary>
        /// Plays the devil burst effect on the character, or stops it when needPlay is false, no
        /// devil id is set or the configured effect id is 0.
        /// </summary>
        public void RefreshDevilEffectUp(bool needPlay)
        {
            bool bStopEffect = true;
            if (needPlay && m_DevilId != 0)
            {
                int csvId = Game.Logic.Devil.Instance.DevilBurstEffect;
                if (csvId != 0)
                {
                    bStopEffect = false;
                    float duration = 1f;
                    // Stops every other overlay effect, including the dress effect, first, so the
                    // burst plays alone.
                    if (m_DevilEffectUpId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DevilEffectUpId);
                        m_DevilEffectUpId = -1;
                    }
                    if (m_DevilEffectDownId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DevilEffectDownId);
                        m_DevilEffectDownId = -1;
                    }
                    if (m_DressEffectId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DressEffectId);
                        m_DressEffectId = -1;
                    }
                    m_DevilEffectUpId = EffectManager.Instance.PlayEffect(
                         csvId, m_Character.Id, m_Character.Id, duration);
                }
            }

            // Also covers a needPlay request that could not play, so a stale burst effect never
            // stays on.
            if (bStopEffect && m_DevilEffectUpId != -1)
            {
                EffectManager.Instance.StopEffect(m_DevilEffectUpId);
                m_DevilEffectUpId = -1;
            }
        }
        /// <summary>
        /// Same pattern as the burst effect but with the devil back effect; it stops the burst and
        /// back effects and leaves the dress effect running.
        /// </summary>
        public void RefreshDevilEffectDown(bool needPlay)
        {
            bool bStopEffect = true;
            if (needPlay && m_DevilId != 0)
            {
                int csvId = Game.Logic.Devil.Instance.DevilBackEffect; 
                if (csvId != 0)
                {
                    bStopEffect = false;
                    float duration = 1f;
                    if (m_DevilEffectDownId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DevilEffectDownId);
                        m_DevilEffectDownId = -1;
                    }
                    if (m_DevilEffectUpId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DevilEffectUpId);
                        m_DevilEffectUpId = -1;
                    }
                    m_DevilEffectDownId = EffectManager.Instance.PlayEffect(
                        csvId, m_Character.Id, m_Character.Id, duration); ;
                }
            }

            if (bStopEffect && m_DevilEffectDownId != -1)
            {
                EffectManager.Instance.StopEffect(m_DevilEffectDownId);
                m_DevilEffectDownId = -1;
            }
        }
        /// <summary>
        /// Only a Player gets a dress effect. Its effect id comes from the dress data for
        /// player.DressCSVID, not from m_DressId, and an id of 0 or missing data stops any running
        /// effect.
        /// </summary>
        public void RefreshDressEffect(bool needPlay)
        {
            bool bStopEffect = true;
            if (needPlay && m_DressId != 0)
            {
                int csvId = 0;
                Player player = m_Character as Player;
                DataDress csvdata = player != null ? DataDressManager.Instance.GetDataByDressID(player.DressCSVID) : null;
                if (player != null && csvdata != null)
                    csvId = csvdata.Effect;

                if (csvId != 0)
                {
					bStopEffect = false;
                    float duration = 1f;
                    if (m_DressEffectId != -1)
                    {
                        EffectManager.Instance.StopEffect(m_DressEffectId);
                        m_DressEffectId = -1;
                    }

                    m_DressEffectId = EffectManager.Instance.PlayEffect(csvId, m_Character.Id, m_Character.Id, duration);
                }
            }

            if (bStopEffect && m_DressEffectId != -1)
            {
                EffectManager.Instance.StopEffect(m_DressEffectId);
                m_DressEffectId = -1;
            }
        }

        /// <summary>
        /// Armour is the fallback layer, so it always replaces the model, and an empty path leaves
        /// the component with no model.
        /// </summary>
        private void ChangeArmourImpl(int ArmourId)
        {
            m_AmourId = ArmourId;

            m_Components[0].Remove();
            string ModelFile = GetModelFile(false, false, m_AmourId, m_DefaultAmourId);
            if (!string.IsNullOrEmpty(ModelFile))
                m_Components[0].Add(ModelFile);

            m_NeedGenerateModel = true;
        }

        /// <summary>
        /// The id is stored even while hidden, so RefreshDevil(true) can apply it later.
        /// </summary>
        private void ChangeDevilImpl(int DevilId)
        {
             m_DevilId = DevilId;
            if (m_ShowDevil)
            {
                m_Components[0].Remove();
                string ModelFile = GetModelFile(false, true, m_DevilId, m_DefaultDevilId);
                if (!string.IsNullOrEmpty(ModelFile))
                {
                    m_Components[0].Add(ModelFile); 
                    RefreshDevilEffectUp(m_Character.ShowDevilEffect);
                }
                else
                {
                    // No devil model file means falling back to the dress or armour model,
                    // ignoring whether the dress is shown, and swapping the burst effect for the
                    // back effect.
                    RefreshDevilEffectUp(false);
                    if (m_DressId != 0)
                        ChangeDressImpl(m_DressId);
                    else if (m_AmourId != 0)
                        ChangeArmourImpl(m_AmourId);
                    RefreshDevilEffectDown(m_Character.ShowDevilEffect);
                }
            }

           
            // Set even when the devil form is hidden and nothing changed, which only causes an
            // extra rebuild.
            m_NeedGenerateModel = true;
        }

        /// <summary>
        /// Stores the id for later; the model and dress effect change only while the dress is
        /// shown. If no file is found, it falls back to armour.
        /// </summary>
        private void ChangeDressImpl(int DressId)
        {
            m_DressId = DressId;
            if (m_ShowDress)
            {
                m_Components[0].Remove();
                string ModelFile = GetModelFile(true, false, m_DressId, m_DefaultDressId);
                if (!string.IsNullOrEmpty(ModelFile))
                {
                    m_Components[0].Add(ModelFile);
                    RefreshDressEffect(true);
                }
                else
                {
                    RefreshDressEffect(false);
                    if (m_AmourId != 0)
                        ChangeArmourImpl(m_AmourId);
                }
            }

            m_NeedGenerateModel = true;
        }

        /// <summary>
        /// Any positive itemId is used as the model id in all three cases; zero or negative uses
        /// the default, and a model id of 0 yields an empty string.
        /// </summary>
        private string GetModelFile(bool bDress, bool bDevil, int itemId, int defaultModelId)
        {
            int modelid = defaultModelId;
            if (itemId > 0)
            {
                if (bDevil)
                {
                    modelid = itemId;
                }
                else if (bDress)
                {                    
                     modelid = itemId; 
                }
                else
                {
                    modelid = itemId; 
                }
            }

            string strModelFile = string.Empty;
            if (modelid > 0)
                strModelFile = Define.GetAvatarFile(m_Character.Profession, bDress, bDevil, modelid);

            return strModelFile;

        }

        /// <summary>
        /// True while any component is still loading; Generate waits for this to be false.
        /// </summary>
        private bool IsLoadingComponent()
        {
            bool isLoading = false;
            foreach (Element child in m_Components)
            {
                if (child.IsLoading)
                {
                    isLoading = true;
                    break;
                }
            }

            return isLoading;
        }

        /// <summary>
        /// Merges the component's mesh into the character's root renderer so the outfit plays the
        /// character's own animation.
        /// </summary>
        private void Generate()
        {
            // Returning before the flag is cleared keeps the rebuild pending until the character
            // exists and loading has finished.
            if(null == m_Character.Object || IsLoadingComponent())
                return;

            m_NeedGenerateModel = false;

            List<CombineInstance> combineInstances = new List<CombineInstance>();
            List<Material> materials = new List<Material>();
            List<Transform> tempBones = new List<Transform>();

            // Every transform under the character, searched by name to bind the outfit's bones to
            // the character's skeleton.
            Transform[] bonelist = m_Character.Object.GetComponentsInChildren<Transform>();

            foreach (Element child in m_Components)
            {
                GameObject childGameObject = child.Object;
                if(null == childGameObject)
                    continue;

                // Includes inactive children; only the first renderer found in each component is
                // merged.
                SkinnedMeshRenderer[] renders = childGameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                if (renders == null || renders.Length < 1)
                    continue;

                SkinnedMeshRenderer smr = renders[0];
                if (null == smr.sharedMesh)
                    continue;

                // One CombineInstance per submesh, and materials added in the same order, so
                // submesh i keeps material i after combining.
                for (int j = 0; j < smr.sharedMesh.subMeshCount; j++)
                {
                    CombineInstance ci = new CombineInstance();
                    ci.mesh = smr.sharedMesh;
                    ci.subMeshIndex = j;
                    combineInstances.Add(ci);
                }
                materials.AddRange(smr.sharedMaterials);
               
                // For each bone, the first character transform with the same name is used; a bone
                // with no match is skipped, which shortens the bone array.
                foreach (Transform bone in smr.bones)
                {
                    foreach (Transform find in bonelist)
                    {
                        if (find.name != bone.name)
                            continue;

                        tempBones.Add(find);
                        break;
                    }
                }
            }

            {
                // Expects a SkinnedMeshRenderer on the character's root object itself, not on a
                // child.
                SkinnedMeshRenderer smr = m_Character.Object.GetComponent<SkinnedMeshRenderer>();
                smr.useLightProbes = true;
                smr.updateWhenOffscreen = true;
                if (m_CombinedMesh != null)
                    UnityEngine.Object.Destroy(m_CombinedMesh);
                m_CombinedMesh = new Mesh();
                smr.sharedMesh = m_CombinedMesh;
                // mergeSubMeshes false keeps the submeshes separate to match the materials list;
                // useMatrices false ignores the CombineInstance transforms, which are left unset
                // above.
                smr.sharedMesh.CombineMeshes(combineInstances.ToArray(), false, false);
                smr.bones = tempBones.ToArray();
                smr.materials = materials.ToArray();

                // Lets the character react to its rebuilt renderer once the new mesh, bones and
                // materials are in place.
                m_Character.RefreshAvatarObject();
            }
        }
       
    }

}
