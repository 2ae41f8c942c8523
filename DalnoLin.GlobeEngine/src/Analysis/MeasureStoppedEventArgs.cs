/*
 * Carries no data; the OnStopped methods pass a fresh instance to stop handlers.
 */
using System;

namespace DalnoLin.Analysis;

public class MeasureStoppedEventArgs : EventArgs
{
}
