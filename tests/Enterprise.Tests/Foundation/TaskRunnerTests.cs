/*
 * Checks TaskRunner from the test thread with waits capped at five seconds, so a hang fails the
 * test instead of blocking it. The tests cover the order of completion and error events, that a
 * stopped runner leaves new tasks queued, and that Stop returns when the running task queues more
 * work. A last test checks by reflection a native notification header's field layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using com.ixveLor.Tasks;
using Xunit;

namespace Enterprise.Tests.Foundation
{
    public class TaskRunnerTests
    {
        /// <summary>
        /// Wraps a delegate as PerformExecute so each test can give a task its body inline.
        /// </summary>
        private class ActionTask : TaskBase
        {
            private readonly Action action;
            public ActionTask(Action action) { this.action = action; }
            protected override void PerformExecute() { action(); }
        }

        [Fact]
        public void RunsQueuedTasksInOrderReportingErrorsAndGoesIdle()
        {
            var runner = new TaskRunner();
            var seen = new List<string>();
            // One signal per task, from either TaskComplete or TaskError.
            var done = new CountdownEvent(2);
            // The handlers lock the list because they may run on another thread than the
            // assertions.
            runner.TaskComplete += (s, e) => { lock (seen) seen.Add("complete"); done.Signal(); };
            runner.TaskError += (s, e) => { lock (seen) seen.Add("error:" + e.Exception.Message); done.Signal(); };
            runner.Tasks.Add(new ActionTask(() => { }));
            runner.Tasks.Add(new ActionTask(() => { throw new InvalidOperationException("boom"); }));

            runner.Start();

            Assert.True(done.Wait(5000));
            // The first task completes; the second's exception arrives through TaskError with its
            // message.
            Assert.Equal(new[] { "complete", "error:boom" }, seen);
            // The result is not checked here; the state assertion below fails if the runner never
            // goes idle.
            SpinWait.SpinUntil(() => runner.IsIdle, 5000);
            Assert.Equal(TaskRunnerState.Idle, runner.State);
        }

        [Fact]
        public void StoppedRunnerLeavesNewTasksQueued()
        {
            var runner = new TaskRunner();
            runner.Start();
            runner.Stop();
            bool ran = false;

            runner.Tasks.Add(new ActionTask(() => ran = true));
            // Gives a running runner time to pick the task up; after the wait the task must
            // neither have run nor left the queue.
            Thread.Sleep(200);

            Assert.Equal(TaskRunnerState.Stopped, runner.State);
            Assert.False(ran);
            Assert.Equal(1, runner.Tasks.Count);
        }

        [Fact]
        public void StopReturnsWhenTheRunningTaskQueuesAnotherTask()
        {
            var runner = new TaskRunner();
            var started = new ManualResetEvent(false);
            // The running task queues a further task while Stop waits for it, as the update check
            // queues the component downloads.
            runner.Tasks.Add(new ActionTask(() =>
            {
                started.Set();
                // The task waits until Stop has begun, so the new task is queued while Stop waits
                // for this one.
                SpinWait.SpinUntil(() => runner.IsStopping, 5000);
                runner.Tasks.Add(new ActionTask(() => { }));
            }));
            runner.Start();
            Assert.True(started.WaitOne(5000));

            // Stop runs on a background thread so Join can time out, and a hung Stop does not keep
            // the process alive.
            var stopper = new Thread(runner.Stop) { IsBackground = true };
            stopper.Start();

            Assert.True(stopper.Join(5000));
            Assert.Equal(TaskRunnerState.Stopped, runner.State);
            Assert.Equal(1, runner.Tasks.Count);
        }

        [Fact]
        public void TheTaskListHeader_ReadsTheNotificationCodeWhereWindowsWritesIt()
        {
            // A notification header holds a window handle, a pointer-sized control id, then the code.
            Type header = typeof(com.ixveLor.Windows.Forms.Header).Assembly.GetType("com.ixveLor.Windows.Forms.NativeMethods+NMHDR");
            // The handle and the control id are both pointer-sized, so the code sits at 16 bytes
            // in a 64-bit process and at 8 in a 32-bit one.
            Assert.Equal(2 * IntPtr.Size, (int)Marshal.OffsetOf(header, "code"));
        }
    }
}
