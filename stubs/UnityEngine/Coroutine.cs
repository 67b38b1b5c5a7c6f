// Stand-in for the Unity engine (UnityEngine); not part of the game.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    /// <summary>A running routine started by MonoBehaviour.StartCoroutine; the Engine resumes it.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum WaitKind { Frame, Seconds, FixedUpdate, Inner }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal Coroutine m_NestedIn;   // the coroutine that yielded this routine as an IEnumerator
        internal bool m_Done;
        internal WaitKind m_Wait;
        internal int m_YieldFrame;
        internal int m_YieldFixedStep;
        internal double m_ResumeAt;
        internal Coroutine m_Inner;

        internal Coroutine() { }
    }

    /// <summary>Resumes after this many seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Resumes after the next fixed step (after FixedUpdate and the trigger messages).</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A yield instruction that keeps the coroutine waiting while keepWaiting is true (checked each frame).</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext() { return keepWaiting; }

        public virtual void Reset() { }
    }

    /// <summary>Resumes after this many seconds of unscaled (real) time.</summary>
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double m_WaitUntil = -1;

        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntil < 0) m_WaitUntil = Time.s_UnscaledTime + waitTime;
                bool wait = Time.s_UnscaledTime < m_WaitUntil - 1e-5;
                if (!wait) m_WaitUntil = -1;
                return wait;
            }
        }

        public override void Reset() { m_WaitUntil = -1; }
    }
}
