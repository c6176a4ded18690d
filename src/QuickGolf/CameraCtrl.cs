/*
 * Slides the main camera along x so it keeps a fixed offset from the current level's ball or
 * checkpoint. It raises GameEvent.OnNewSpot once a tweened move arrives. Zenject calls Initialize
 * once, then Tick every frame. MoveToCurrentLevel starts a 1.4 s DOTween move and arms canCheck.
 * SetToCurrentLevel jumps at once and does not arm it.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Zenject;

namespace QuickGolf
{
    public class CameraCtrl : IInitializable, ITickable
    {
        private Settings settings;

        private Transform cam;
        private LevelsManager levels;

        private Vector3 desirePos;

        private bool canCheck;

        public CameraCtrl(LevelsManager levels, Settings settings)
        {
            this.levels = levels;
            this.settings = settings;
        }

        public void Initialize()
        {
            cam = Camera.main.transform;

            // Viewport x of 1 is the right screen edge. Its world x is taken at the near clip
            // plane, and SetPosX on BoundRight gets that value plus one.
            var boundRightX = Camera.main.ViewportToWorldPoint(new Vector3(1, 0,
                    Camera.main.nearClipPlane))
                .x;
            settings.BoundRight.SetPosX(boundRightX + 1);

            if (levels.CurrentLevel == null)
            {
                Debug.LogError("CurrentLevel is NULL");
            }
            
            cam.SetPosX(levels.CurrentLevel.BallPos.x + settings.OffSetX);
        }

        public void MoveToCurrentLevel()
        {
            desirePos = new Vector3(levels.CurrentCheckPoint.x + settings.OffSetX, cam.position.y, cam.position.z);
            cam.DOMove(desirePos, 1.4f);
            canCheck = true;
        }

        public void SetToCurrentLevel()
        {
            // Keeps the camera's y and z and changes only x. Because canCheck stays untouched, no
            // OnNewSpot follows.
            Camera.main.transform.position = new Vector3(levels.CurrentCheckPoint.x + settings.OffSetX, cam.position.y, cam.position.z);
        }

        public void Tick()
        {
            // canCheck keeps this from firing before any MoveToCurrentLevel call. Clearing it
            // makes the event fire once per move. For example, with a target of 12.0, it fires
            // when x reaches 11.71.
            if (Math.Abs(cam.position.x - desirePos.x) < 0.3f && canCheck)
            {
                GameEvent.OnNewSpot.Invoke();
                canCheck = false;
            }
        }

        [Serializable]
        public class Settings
        {
            [SerializeField] private Transform boundRight;
            [SerializeField] private float offSetX;
            public Transform BoundRight => boundRight;
            public float OffSetX => offSetX;
        }
    }
}
