/*
 * Shows and closes two lazily created windows: a FormWait wait indicator and a FormProgressBar
 * step window. Each show or update call creates its form on first use under a static lock, then
 * displays it only when its IsShown reports false. The close calls close the form and set the
 * property to null, so the next call builds a fresh form.
 */
using System;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Controls;
namespace GarneVex.Frame
{
    public class ProgressBar : IProgressBar
    {
        private static object _waitlock = new object();
        public Form WaitForm { get; set; }
        public void ShowWaitForm()
        {
            lock (_waitlock)
            {
                if (WaitForm == null)
                {
                    WaitForm = new FormWait();
                }
            }
            if (!(WaitForm as FormWait).IsShown)
                WaitForm.Show();
        }
        public void CloseWaitForm()
        {
            (WaitForm as FormWait)?.Close();
            WaitForm = null;
        }
        private static object _proglock = new object();
        public Form Progress { get; set; }
        public void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {
            // A total of zero steps makes the call a no-op, so no form is created or shown.
            if (allStep == 0)
                return;
            lock (_proglock)
            {
                if (Progress == null)
                {
                    Progress = new FormProgressBar();
                }
            }
            if (!(Progress as FormProgressBar).IsShown)
                (Progress as FormProgressBar).ShowProgress(title, stepinfo, nowStep, allStep);
        }

        public void Update(string title, string stepinfo, int nowStep, int allStep)
        {
            if (allStep == 0)
                return;
            lock (_proglock)
            {
                if (Progress == null)
                {

                    Progress = new FormProgressBar();
                }
            }
            // The form is shown first if needed, and then the same values always go to Updata, so
            // Update can be called without a prior ShowProgress.
            var progressBar = Progress as FormProgressBar;
            if (!progressBar.IsShown)
            {
                progressBar.ShowProgress(title, stepinfo, nowStep, allStep);
            }
            progressBar.Updata(title, stepinfo, nowStep, allStep);
        }



        public void CloseProgress()
        {
            (Progress as FormProgressBar)?.Close();
            Progress = null;
        }

    }
}
