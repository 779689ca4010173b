/*
 * Turns one visual effect definition, given as a SecurityElement XML tree, into plain data
 * objects. EffectData.Load walks the top-level children. It reads the id and lifetime itself,
 * hands each Instance element to a fresh EffectInstanceData and each CameraShake element to
 * CameraShakeData, and keeps at most two shakes. EffectInstanceData.Load maps child tags onto its
 * properties, accepts enum names only in their exact or all-lowercase spelling, and ignores
 * unknown tags. Numeric conversion errors, except those inside the sound ranges, escape from Load
 * and stop the whole effect from loading.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Globalization;

namespace Game
{
    /// <summary>
    /// Settings for one visual instance of an effect. Every property keeps its type default (0,
    /// null, false, or the enum's zero value) until Load finds a matching tag.
    /// </summary>
    class EffectInstanceData
    {
        public EffectInstanceType Type
        {
            get;
            set;
        }

        public EffectInstanceBindType CasterBindType
        {
            get;
            set;
        }

        public EffectInstanceBindType TargetBindType
        {
            get;
            set;
        }

        public float Life
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }

        public string Sound
        {
            get;
            set;
        }

        public string TargetUIPath
        {
            get;
            set;
        }

        public float MinSoundVoluem
        {
            get;
            set;
        }

        public float MaxSoundVoluem
        {
            get;
            set;
        }

        public float MinSoundPitch
        {
            get;
            set;
        }

        public float MaxSoundPitch
        {
            get;
            set;
        }

        public float Scale
        {
            get;
            set;
        }

        public float StartDelay
        {
            get;
            set;
        }

        public float FadeOutTime
        {
            get;
            set;
        }

        public bool FollowDirection
        {
            get;
            set;
        }

        public bool FollowBeAttackedDirection
        {
            get;
            set;
        }

        public float TraceTime
        {
            get;
            set;
        }

        public float TraceSpeed
        {
            get;
            set;
        }

        public TraceType InstanceTraceType
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from the YMax tag. Unlike the other settings it is a public field, and it starts
        /// at 0.
        /// </summary>
        public float MaxYConv = 0;

        /// <summary>
        /// Returns false only for a null element; any other element gives true, even if no tag
        /// matched. Properties are never reset, so on a reused object, tags that are absent keep
        /// their old values. A repeated tag overwrites the earlier one, and tag names are matched
        /// case-sensitively.
        /// </summary>
        public bool Load(SecurityElement reader)
        {
            if (reader == null)
                return false;

            // Shared by the volume and pitch range cases, which both parse "min:max" text.
            String[] splitArr;

            foreach (SecurityElement child in reader.Children)
            {
                switch (child.Tag)
                {
                    case "Type":
                        // Only the two listed spellings match, so "STAND" or "sTand" leaves Type
                        // at its previous value without any error.
                        switch (child.Text)
                        {
                            case "Stand": case "stand":
                                Type = EffectInstanceType.Stand;
                                break;
                            case "Follow": case "follow":
                                Type = EffectInstanceType.Follow;
                                break;
                            case "Trace": case "trace":
                                Type = EffectInstanceType.Trace;
                                break;
                            case "TracePos": case "tracepos":
                                Type = EffectInstanceType.TracePos;
                                break;
                            case "SpaceLink": case "spacelink":
                                Type = EffectInstanceType.SpaceLink;
                                break;
                            case "BindToCamera": case "bindtocamera":
                                Type = EffectInstanceType.BindToCamera;
                                break;
                            case "UIStand": case "uistand":
                                Type = EffectInstanceType.UIStand;
                                break;
                            case "UITrace": case "uitrace":
                                Type = EffectInstanceType.UITrace;
                                break;
                        }
                        break;
                    case "Life":
                        // Convert.ToSingle throws on non-numeric text and nothing here catches it,
                        // so one bad number aborts this Load and the EffectData.Load that called
                        // it.
                        Life = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "Path":
                        Path = child.Text;
                        break;
                    case "Sound":
                        Sound = child.Text;
                        break;
                    case "SoundVolumeRange":
                        // Text must hold exactly one colon. "0.5:1.2" gives 0.5 and 1 after
                        // clamping, while "0.5" or "0.2:0.4:0.6" is skipped and the old values
                        // stay.
                        splitArr = child.Text.Split(':');
                        if (splitArr.Length != 2)
                            break;
                        // Errors are swallowed here, but a failing second value still leaves the
                        // minimum updated while the maximum keeps its old value. No check keeps
                        // the minimum at or below the maximum.
                        try
                        {
                            MinSoundVoluem = (float)Convert.ToDouble(splitArr[0], CultureInfo.InvariantCulture);
                            MinSoundVoluem = Mathf.Clamp01(MinSoundVoluem);

                            MaxSoundVoluem = (float)Convert.ToDouble(splitArr[1], CultureInfo.InvariantCulture);
                            MaxSoundVoluem = Mathf.Clamp01(MaxSoundVoluem);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "SoundPitchRange":
                        splitArr = child.Text.Split(':');
                        if (splitArr.Length != 2)
                            break;
                        try
                        {
                            MinSoundPitch = (float)Convert.ToDouble(splitArr[0], CultureInfo.InvariantCulture);
                            // Pitch is clamped to 0..1 just like volume, so "0.8:1.5" yields a
                            // minimum of 0.8 and a maximum of 1.
                            MinSoundPitch = Mathf.Clamp01(MinSoundPitch);

                            MaxSoundPitch = (float)Convert.ToDouble(splitArr[1], CultureInfo.InvariantCulture);
                            MaxSoundPitch = Mathf.Clamp01(MaxSoundPitch);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "Scale":
                        Scale = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "StartDelay":
                        StartDelay = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "FadeOutTime":
                        FadeOutTime = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "FollowDirection":
                        // Reads an integer, so "1" or "2" gives true and "0" gives false. Text
                        // like "true" throws out of Load.
                        FollowDirection = Convert.ToInt32(child.Text) != 0;
                        break;
                    case "FollowBeAttackedDirection":
                        FollowBeAttackedDirection = Convert.ToInt32(child.Text) != 0;
                        break;
                    case "TraceTime":
                        TraceTime = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "TraceSpeed":
                        TraceSpeed = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "YMax":
                        MaxYConv = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                        break;
                    case "TraceType":
                        // Only Line and Bezier are recognised. Any other text leaves the trace
                        // type unchanged.
                        switch (child.Text)
                        {
                            case "Line": case "line":
                                InstanceTraceType = TraceType.Line;
                                break;
                            case "Bezier": case "bezier":
                                InstanceTraceType = TraceType.Bezier;
                                break;
                        }
                        break;
                    case "TargetUIPath":
                        TargetUIPath = child.Text;
                        break;
                    case "CasterBindType":
                        switch (child.Text)
                        {
                            // EffectSrcPos is accepted only for the caster. The target switch
                            // below has no such case.
                            case "EffectSrcPos": case "effectsrcpos":
                                CasterBindType = EffectInstanceBindType.EffectSrcPos;
                                break;
                            case "Head": case "head":
                                CasterBindType = EffectInstanceBindType.Head;
                                break;
                            case "Body": case "body":
                                CasterBindType = EffectInstanceBindType.Body;
                                break;
                            case "Foot": case "foot":
                                CasterBindType = EffectInstanceBindType.Foot;
                                break;
                            case "LeftHand": case "lefthand":
                                CasterBindType = EffectInstanceBindType.LeftHand;
                                break;
                            case "RightHand": case "righthand":
                                CasterBindType = EffectInstanceBindType.RightHand;
                                break;
                        }
                        break;
                    case "TargetBindType":
                        // Same body-part names as the caster, minus EffectSrcPos. That value, or
                        // any other unknown text, leaves TargetBindType unchanged.
                        switch (child.Text)
                        {
                            case "Head": case "head":
                                TargetBindType = EffectInstanceBindType.Head;
                                break;
                            case "Body": case "body":
                                TargetBindType = EffectInstanceBindType.Body;
                                break;
                            case "Foot": case "foot":
                                TargetBindType = EffectInstanceBindType.Foot;
                                break;
                            case "LeftHand": case "lefthand":
                                TargetBindType = EffectInstanceBindType.LeftHand;
                                break;
                            case "RightHand": case "righthand":
                                TargetBindType = EffectInstanceBindType.RightHand;
                                break;
                        }
                        break;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// One effect definition: its id, its lifetime, its instances in document order, and up to two
    /// camera shakes.
    /// </summary>
    class EffectData
    {
        /// <summary>
        /// Returns the live list rather than a copy. Callers share it, and the next Load clears it
        /// under them.
        /// </summary>
        public List<EffectInstanceData> InstanceDatas
        {
            get
            {
                return m_InstanceDatas;
            }
        }

        /// <summary>
        /// Null when the definition has no CameraShake element or the first one failed to load.
        /// </summary>
        public CameraShakeData CameraShake
        {
            get
            {
                return m_CameraShakeData;
            }
        }

        public CameraShakeData CameraShake2
        {
            get
            {
                return m_CameraShakeData2;
            }
        }

        public int Id
        {
            get;
            set;
        }

        public float Life
        {
            get;
            set;
        }

        public bool Load(SecurityElement reader)
        {
            // Resets the collections before parsing, so reloading does not pile up old instances
            // or shakes. Id and Life are not reset, so they keep previous values when their tags
            // are absent.
            m_InstanceDatas.Clear();
            m_CameraShakeData = null;
            m_CameraShakeData2 = null;

            if (reader == null)
                return false;

            foreach (SecurityElement child in reader.Children)
            {
                if (child.Tag == "ID")
                {
                    // Convert.ToInt32 throws on non-integer text, which ends this Load with only
                    // part of the children read.
                    Id = Convert.ToInt32(child.Text);
                }
                else if (child.Tag == "Life")
                {
                    Life = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture);
                }
                else if (child.Tag == "Instance")
                {
                    EffectInstanceData data = new EffectInstanceData();
                    // EffectInstanceData.Load returns true for any non-null element, so every
                    // Instance child is added, in the order it appears.
                    if (data.Load(child))
                        m_InstanceDatas.Add(data);
                }
                else if (child.Tag == "CameraShake")
                {
                    // The first shake that loads fills slot one. If it fails, the slot is put back
                    // to null, so the next CameraShake element tries slot one again.
                    if (m_CameraShakeData == null)
                    {
                        m_CameraShakeData = new CameraShakeData();
                        if (!m_CameraShakeData.Load(child))
                        {
                            m_CameraShakeData = null;
                        }
                    }
                    else
                    {
                        // Every later shake replaces slot two. With three shakes, the third
                        // overwrites the second, and a third that fails to load leaves slot two
                        // null.
                        m_CameraShakeData2 = new CameraShakeData();
                        if (!m_CameraShakeData2.Load(child))
                        {
                            m_CameraShakeData2 = null;
                        }
                    }
                }
            }

            return true;
        }

        private CameraShakeData m_CameraShakeData;
        private CameraShakeData m_CameraShakeData2;
        /// <summary>
        /// Created with the object, so InstanceDatas never returns null, even before Load or when
        /// Load got a null element.
        /// </summary>
        private List<EffectInstanceData> m_InstanceDatas = new List<EffectInstanceData>();
    }
}
