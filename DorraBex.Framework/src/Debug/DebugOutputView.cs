/*
 * Shows debug output and rule results in a resizable list while the window is open. The
 * constructor subscribes to two event types on SystemOptions.ApplicationEvents, and each handler
 * turns its event into one line for AddLine, which moves the work onto the UI thread before
 * appending. OnFormClosed removes both subscriptions through their tokens and clears
 * SystemOptions.ShowDebugOutputWindow.
 */
using System;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Events;

namespace DorraBex.Framework.Debug
{
    /// <summary>
    /// The Debug menu's output window: lists the debug output (contextual information ids and
    /// automation paths) and the rule results published while it is open.
    /// </summary>
    public class DebugOutputView : Form
    {
        private readonly ListBox _lines = new ListBox();
        /// <summary>
        /// The tokens are kept so that OnFormClosed can remove exactly these two subscriptions.
        /// </summary>
        private readonly SubscriptionToken _outputToken;
        private readonly SubscriptionToken _ruleToken;

        /// <summary>
        /// Opens a window for the given form. Closing it clears SystemOptions.ShowDebugOutputWindow
        /// so the menu can open one again.
        /// </summary>
        public static void ShowFor(Form form)
        {
            DebugOutputView view = new DebugOutputView();
            view.Text = "Output Window - " + form.Text;
            view.Show();
        }

        public DebugOutputView()
        {
            Width = 700;
            Height = 300;
            _lines.Dock = DockStyle.Fill;
            _lines.HorizontalScrollbar = true;
            Controls.Add(_lines);

            _outputToken = SystemOptions.ApplicationEvents.Subscribe<DebugOutputLogEvent>(e => AddLine(string.Format("{0}: {1}", e.Type, e.Text)));
            _ruleToken = SystemOptions.ApplicationEvents.Subscribe<DebugRuleLogEvent>(e => AddLine(FormatRule(e)));
        }

        private static string FormatRule(DebugRuleLogEvent e)
        {
            // A null source or target model leaves its type name blank, because string.Format
            // writes a null argument as empty.
            return string.Format("Rule {0}: {1}.{2} -> {3}.{4} = {5} (relevant {6}, error {7})",
                e.Rule, e.SourceModel == null ? null : e.SourceModel.GetType().Name, e.SourcePropertyName,
                e.TargetModel == null ? null : e.TargetModel.GetType().Name, e.TargetPropertyName,
                e.RuleResult, e.IsRelevant, e.HasError);
        }

        private void AddLine(string line)
        {
            // A line published after the window is disposed is dropped rather than added to a dead
            // list.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Events can arrive from other threads, so the line is queued to the UI thread
                // without blocking the publisher.
                BeginInvoke(new Action<string>(AddLine), line);
                return;
            }
            _lines.Items.Add(line);
            // This keeps the newest line in view. For example, with 10 items the top index becomes
            // 9.
            _lines.TopIndex = _lines.Items.Count - 1;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SystemOptions.ApplicationEvents.Unsubscribe(_outputToken);
            SystemOptions.ApplicationEvents.Unsubscribe(_ruleToken);
            SystemOptions.ShowDebugOutputWindow = false;
            base.OnFormClosed(e);
        }
    }
}
