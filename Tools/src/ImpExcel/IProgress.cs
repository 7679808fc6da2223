/*
 * Defines three progress hooks: report completion, abort, and closing.
 */
using System;

namespace Tools.ImpExcel
{
    public interface IProgress
    {
        bool DoneProgress();
        void AbortProgress();
        void ProgressClosing();
    }

}
