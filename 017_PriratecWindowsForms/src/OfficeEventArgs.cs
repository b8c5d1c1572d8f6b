/*
 * What OfficeEditForm reports through OfficeEventHandler: the operation the user asked for, and
 * Cancel, which the handler sets to refuse it (the editor then stays as it was).
 */
using System;

namespace Priratec.Windows.Forms
{
    public class OfficeEventArgs : EventArgs
    {
        public OfficeEventArgs(EOperationType operationType)
        {
            this.OperationType = operationType;
        }

        public EOperationType OperationType { get; private set; }

        public bool Cancel { get; set; }
    }
}
