/*
 * Slides a text object along x through a fixed cycle of target positions, each held for a set
 * time, using the delta time from the UpdateInEditor base.
 */
using UnityEngine;

namespace Assets.Main.src.app.components
{
    public class SpecialOfferButtonScript : UpdateInEditor
    {
        public GameObject textInfo;
        private Pair[] pairs;
        private int m_Index;
        private float m_Time;

        private void Awake()
        {
            pairs = new [] { new Pair(0, 2.0f), new Pair(-130, 2.0f), new Pair(-260, 5.0f), new Pair(-390, 3.0f) };
            m_Index = 0;
            m_Time = pairs[m_Index]._TimeToPosition;
        }

        protected override void OnEnable()
        {
            if (pairs != null && pairs.Length > 0)
            {
                m_Index = 0;
                m_Time = pairs[m_Index]._TimeToPosition;
            }

            base.OnEnable();
        }

        protected override void Update2()
        {
            if (pairs == null || pairs.Length == 0)
            {
                return;
            }

            var pair = pairs[m_Index];

            Vector3 pos = textInfo.transform.localPosition;
            // Each frame moves x a fifth of the remaining distance toward the target. Going from 0
            // to -130 gives -26 and then -46.8, so the speed depends on frame rate.
            pos.x += (pair._PositionX - pos.x) / 5.0f;
            textInfo.transform.localPosition = pos;

            m_Time -= GetDeltaTime();

            if (m_Time < 0.0f)
            {
                m_Index++;
                if (m_Index >= pairs.Length)
                {
                    m_Index = 0;
                    // After the last pair the cycle restarts. The text snaps to x = 130 so it
                    // slides back in toward 0, and one full cycle lasts 12 s.
                    textInfo.transform.localPosition = new Vector3(130, 0, 0);
                }

                m_Time = pairs[m_Index]._TimeToPosition;
            }
        }
    }

    /// <summary>
    /// Pairs a target x position with how long to hold it before moving to the next one.
    /// </summary>
    class Pair
    {
        public float _PositionX;
        public float _TimeToPosition;

        public Pair(float positionX, float timeToPosition)
        {
            _PositionX = positionX;
            _TimeToPosition = timeToPosition;
        }
    }
}
