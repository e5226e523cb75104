/*
 * Opens product transfer through an OpenProductTransferCommand built with null arguments, running
 * it only when CanExecute allows.
 */
using System;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowProductTransferTask : IMenuTask
    {
        private readonly OpenProductTransferCommand _showCommand;

        public ShowProductTransferTask()
        {
            // The command is created once per task instance, so every Execute on this task reuses
            // the same command object.
            _showCommand = new OpenProductTransferCommand(null, null);
        }

        public void Execute(object caller, EventArgs args)
        {
            if (_showCommand.CanExecute(null))
            {
                _showCommand.Execute(null);
            }
        }
    }
}
