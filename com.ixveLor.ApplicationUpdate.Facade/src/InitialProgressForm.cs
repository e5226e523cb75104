/*
 * Shows a "please wait" ProgressForm on a thread of its own that runs its own message loop, so the
 * window stays responsive while the caller's thread is busy. Show starts that thread once. Hide
 * sets a volatile flag, which a 250 ms WinForms timer on the display thread polls before calling
 * ExitThread, and then joins the thread. A lock serialises Show and Hide.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using com.ixveLor.ApplicationUpdate.Facade.Forms;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Facade
{
    public class InitialProgressForm : System.IDisposable
    {
        private const string Title = "BRITERIO Application Updater"; 
        private string Message = "Preparing for update, please wait...";
        private readonly Object _lockObject = new Object();

        private Thread displayThread;
        private System.Windows.Forms.Timer quitPollTimer;
        private volatile bool quitFlag;

        public void Show()
        {
            lock (_lockObject)
            {
                // A second Show while the thread runs does nothing; once Hide has cleared
                // displayThread, Show starts a fresh thread.
                if (displayThread == null)
                {
                    // The flag is cleared before the new thread starts, so a flag left set by an
                    // earlier Hide cannot end it at once.
                    ResetThreadQuitFlag();
                    Thread t = new Thread(ThreadProc);
                    t.Name = "Message window thread";
                    t.Start(this);
                    displayThread = t;
                }
            }
        }

        public void Hide()
        {
            lock (_lockObject)
            {
                if (displayThread != null)
                {
                    SetThreadQuitFlag();
                    // Join blocks the caller until the display thread has finished.
                    displayThread.Join();
                    displayThread = null;
                }
            }
        }

        public void Dispose()
        {
            Hide();
        }

        private void SetThreadQuitFlag()
        {
            quitFlag = true;
        }

        private void ResetThreadQuitFlag()
        {
            quitFlag = false;
        }

        private bool IsThreadQuitFlagSet()
        {
            return quitFlag;
        }

        private static void ThreadProc(Object parameters)
        {
            InitialProgressForm owner = (InitialProgressForm)parameters;
            owner.RunThread();
        }

        private void RunThread()
        {
            Logging.Log.Info("Running Initial Update Progress dialog thread");

            ProgressForm f = new ProgressForm(Title, Message);
            f.Show();

            // The timer is created on the display thread, so its Tick is raised by that thread's
            // message loop; polling the flag there is the only way this class tells the loop to
            // end.
            quitPollTimer = new System.Windows.Forms.Timer();
            quitPollTimer.Interval = 250;
            quitPollTimer.Tick += quitPollTimerCallback;
            quitPollTimer.Start();
            
            // Run without a form keeps looping until ExitThread is called from the timer callback.
            System.Windows.Forms.Application.Run();

            Logging.Log.Info("Finishing Initial Update Progress dialog thread");
        }

        private void quitPollTimerCallback(Object sender, System.EventArgs e)
        {
            if (IsThreadQuitFlagSet())
            {
                Logging.Log.Info("Initial Update Progress dialog received quit");
                System.Windows.Forms.Application.ExitThread();
            }
        }
     }
}
