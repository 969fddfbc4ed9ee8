// Stand-in for Unity's yield instructions: YieldInstruction, WaitForSeconds, Coroutine and
// AsyncOperation, which the EngineLoop's coroutines wait on.
// `new AsyncOperation(Func<bool> isDone)` (internal, used by UnityWebRequest) builds an operation
// that a coroutine yielding it waits on until isDone() answers true (checked once a frame).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool finished;
        internal int yieldFrame;
        internal Coroutine waitingOn;
        internal AsyncOperation operation;
        internal bool waitSeconds;
        internal double due;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        private readonly Func<bool> done;

        internal AsyncOperation(Func<bool> isDone) { done = isDone; }

        internal bool isDone => done == null || done();
    }
}
