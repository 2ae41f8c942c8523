/*
 * Wraps PribeVikCADBuilder to convert a vector source file into CAD output. The constructor
 * configures source, destination and arc step angle, and Start calls Convert. The builder's
 * progress messages become Status changes and base class events. builder is protected so derived
 * classes can reconfigure the output after construction.
 */
using System.Collections.Generic;
using CalreRix.Engine;
using CalreRix.Parameter;
using GarneVex.DataProcessingBuilder;

namespace DalnoLin.DataProcessingBuilder.Class.TxDataProcessing
{
    public class TxVectorToLcadBuild : TxDataProcessingBase
    {
        protected PribeVikCADBuilder builder;
        private string _destPath;
        private string _sourcePath;

        public TxVectorToLcadBuild(string srcPath, string destPath, double angle)
        {
            _destPath = destPath;
            _sourcePath = srcPath;
            builder = new PribeVikCADBuilder();
             
            builder.SetSourceFile(srcPath);
            builder.SetOutputFileName(destPath);
            //弧线的精度
            builder.SetArcStepAngle(angle);
            builder.BIDGetProgressInfoEvent += Builder_BIDGetProgressInfoEvent;

        }

        private void Builder_BIDGetProgressInfoEvent(object sender, BIDGetProgressInfoEventArgs e)
        {

            // A warning or worse sets Error and unsubscribes, so no later progress or success is
            // relayed for this run.
            if (e.LogLevel >= TxmLogLevel.WarningLevel)
            {
                Status = ProcessStatus.Error;
                string errorInfo = e.MsgInfo;
                builder.BIDGetProgressInfoEvent -= Builder_BIDGetProgressInfoEvent;
                OnError(new DataProcessingErrorEventArgs() { ErrorInfo = errorInfo });
                return;
            }

            if (e.LogLevel == TxmLogLevel.ProcessLevel)
            {
                Status = ProcessStatus.Procc;
                OnProcessBar(new DataProcessingBarEventArgs() { CurrentSingleStep = (int)(e.ProgressRadio * 100) });
            }
            // Completion needs a ratio of exactly 1.0; the reported path is the destPath given to
            // the constructor, even when a derived class has redirected the output per layer.
            if (e.ProgressRadio == 1.0)
            {
                Status = ProcessStatus.Finish;
                builder.BIDGetProgressInfoEvent -= Builder_BIDGetProgressInfoEvent;
                OnSuccess(new DataProcessingSucessEventArgs()
                {
                    FilePath = new List<string>() { _destPath }
                });

            }
        }

        public override void Start()
        {
            Status = ProcessStatus.Procc;
            // After Dispose builder is null, and Start then only sets Status.
            builder?.Convert();

        }

        public override void Escape()
        {
            if (builder != null)
            {
                builder.Escape = true;
                builder.BIDGetProgressInfoEvent -= Builder_BIDGetProgressInfoEvent;
            }
        }

        public void Dispose()
        {
            if (builder != null)
            {
                builder.BIDGetProgressInfoEvent -= Builder_BIDGetProgressInfoEvent;
                builder = null;
            }

        }

    }
}
