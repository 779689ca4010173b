/*
 * Serializable data saying which sounds an animation plays: each entry names an animation and a
 * frame, and lists sounds with optional random volume and pitch ranges and a play chance.
 */
using System;
using UnityEngine;
using Game;

namespace Game.ObfuscatorExclude
{
	/// <summary>
	/// 动画音效触发控制
	/// </summary>
    public class AnimationAudioControl : MonoBehaviour
    {
		[Serializable]
		public class AudioInfo123
		{
			//音效路径
            public String AudioPath;
			//是否随机音量
            public bool VolumeRandom;
			//最小音量
            public float MinVolume;
			//最大音量
            public float MaxVolume;
			//是否随机音调
            public bool PitchRandom;
			//最小音调
            public float MinPitch;
			//最大音调
            public float MaxPitch;
			//触发概率，取值为 0-1
            public float Probability;
		}

        [Serializable]
		public class AnimationAudioInfo123
		{
			//动画名称
            public String AnimationName;

			//动画帧数
            public int Frame;

			//音效信息
            public AudioInfo123[] AudioInfos;
		}

        /// <summary>
        /// Serialized list with one entry per animation name and frame, each carrying its own array
        /// of sounds.
        /// </summary>
        public AnimationAudioInfo123[] audioInfos_1;
    }
}
