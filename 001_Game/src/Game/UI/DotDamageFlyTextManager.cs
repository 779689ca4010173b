/*
 * Places and animates damage-over-time fly text near its entity. It anchors the text at 0.7 of the
 * entity's height and drifts it along a random horizontal offset chosen once, when the text is
 * positioned. Each frame it projects that world point through the main camera to the screen and
 * back through the UI camera.
 */
using UnityEngine;

using Game.UI.UICommon;
using Core;
using Platform;
using Gameplay;
using LocalPlayer = Game.Character;

namespace Game.UI
{
    class DotDamageFlyTextManager : FlyTextManagerBase, IFlyTextManager
    {
        private const float DotPosDirWeightY = 0.7f;

        public  DotDamageFlyTextManager( IXUIList _xList) : base(_xList)
        {
        }


        protected override void PositionEntity(FlyTextEntity fte, string damageStr, LocalPlayer player)
        {
            base.PositionEntity(fte, damageStr, player);

            // insideUnitCircle gives a 2D point of length at most 1. It is stored once here and
            // reused on every animation step.
            fte.OnWorldOffsetCreated(UnityEngine.Random.insideUnitCircle);

            Vector3 dir = fte.GetEntity().Position;
            dir.y += fte.GetEntity().Height * DotPosDirWeightY;

            Vector3 sp = Camera.mainCamera.WorldToScreenPoint(dir);
            // Converts the screen point into UI-camera world space so the text overlays the entity
            // on screen.
            Vector3 wp = ServiceLocator<UIFactory>.Get().GetMainCamera().ScreenToWorldPoint(sp);
            wp.z = 0f;
            fte.GetTransform().position = wp;

            Vector3 lp = fte.GetTransform().localPosition;
            lp.z = 0f;
            fte.GetTransform().localPosition = lp;
        }

        protected override void AnimateEntity(ref FlyTextEntity fte, float deltaT)
        {
            base.AnimateEntity(ref fte, deltaT);

            // For example, at t = 0.5, offsetX = sin(π/4) ≈ 0.707 and offsetZ = sin(0.3π) ≈ 0.809.
            float t = deltaT / FLYTEXT_DISTANCE;

            float offsetX = (float)System.Math.Sin(System.Math.PI / 2 * t);
            float offsetZ = (float)System.Math.Sin(2 * System.Math.PI * t * 0.3f);
            Vector3 dir = fte.GetEntity().Position;
            dir.x += offsetX * fte.GetWorldOffset().x * DotPosDirWeightY;
            // The offset's x feeds world x and its y feeds world z, so the drift stays on the
            // horizontal plane.
            dir.z += offsetX * fte.GetWorldOffset().y * DotPosDirWeightY;
            dir.y += fte.GetEntity().Height * DotPosDirWeightY;
            // Adds a vertical bob of at most 0.7 units.
            dir.y += offsetZ * DotPosDirWeightY;

            Vector3 sp = Camera.mainCamera.WorldToScreenPoint(dir);
            Vector3 wp = ServiceLocator<UIFactory>.Get().GetMainCamera().ScreenToWorldPoint(sp);
            fte.GetTransform().position = wp;

            Vector3 lp = fte.GetTransform().localPosition;
            lp.z = 0f;
            fte.GetTransform().localPosition = lp;
        }

    }

}
