using System.Runtime.ExceptionServices;
using System.Security;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.Analysis;

/// <summary>
/// Exposes no members.
/// </summary>
public partial class BufferAnalysis
{
}
