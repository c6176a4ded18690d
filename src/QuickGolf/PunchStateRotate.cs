/*
 * A punch-cursor state that swings the aim direction back and forth between two configured angles
 * at the ball. Start places the direction holder on the ball, builds the start and end rotations,
 * sets the cursor dots' opacity and enables rotation. Each Update then advances a timer and moves
 * the rotation along a sine curve. Stop halts the swing and resets the timer, so the next Start
 * begins from the same phase.
 */
using System.Collections;
using UnityEngine;

namespace QuickGolf
{
    public class PunchStateRotate : PunchState
    {
        private Settings settings;

        private Transform punchDirHolder;
        private Quaternion qStart;
        private Quaternion qEnd;

        private Ball ball;

        private bool canRotate = false;
        /// <summary>
        /// Seconds accumulated since rotation began, zeroed by Stop.
        /// </summary>
        private float startTime = 0;

        public PunchStateRotate(Settings settings, PunchCursor punchCursor, Ball ball) : base(punchCursor)
        {
            this.ball = ball;
            this.settings = settings;
            this.punchDirHolder = this.punchCursor.PunchDirHolder;
        }

        public override void Start()
        {
            // Keeps the holder's current x and y angles, so only z comes from the settings.
            qStart = Quaternion.Euler(punchDirHolder.eulerAngles.x, punchDirHolder.eulerAngles.y, settings.AngleStart);
            qEnd = Quaternion.Euler(punchDirHolder.eulerAngles.x, punchDirHolder.eulerAngles.y, settings.AngleEnd);

            punchDirHolder.SetPos2D(ball.TransBall.position);
            // Matches the first rotated frame: at time zero the Lerp weight is 1, which gives
            // qEnd.
            punchDirHolder.SetAngleZ(settings.AngleEnd);
            punchDirHolder.gameObject.SetActive(true);

            foreach (SpriteRenderer dot in punchCursor.CursorDots)
            {
                Color colorDot = dot.color;
                dot.color = new Color(colorDot.r, colorDot.g, colorDot.b, settings.DotOpacity);
            }

            canRotate = true;
        }

        private IEnumerator WaitAndRotateAllow(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            canRotate = true;
        }

        public override void Update()
        {
            if (canRotate)
            {
                AngleChange();
            }
        }

        public override void Stop()
        {
            canRotate = false;
            startTime = 0;
        }

        private void AngleChange()
        {
            startTime += Time.deltaTime;
            // The weight (sin(t·speed + π/2) + 1)/2 runs from 1 down to 0 and back. At t·speed = π
            // it reaches the start angle. One full swing takes 2π/RotateSpeed seconds, so a speed
            // of π gives 2 seconds.
            punchDirHolder.rotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(startTime * settings.RotateSpeed + Mathf.PI / 2) + 1) / 2);
        }

        [System.Serializable]
        public class Settings
        {
            [SerializeField] private float angleStart;
            [SerializeField] private float angleEnd;
            [SerializeField] private float rotateSpeed;
            /// <summary>
            /// The alpha applied to every cursor dot at Start, limited in the Inspector to 0–1.
            /// </summary>
            [Range(0f, 1f)] [SerializeField] private float dotOpacity;

            public float AngleStart
            {
                get { return angleStart; }
            }

            public float AngleEnd
            {
                get { return angleEnd; }
            }

            public float RotateSpeed
            {
                get { return rotateSpeed; }
            }

            public float DotOpacity
            {
                get { return dotOpacity; }
            }
        }
    }
}
