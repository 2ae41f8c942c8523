/*
 * Declares SamplePoints, which has no members.
 */
using System.Runtime.ExceptionServices;
using System.Security;
using DalnoLin.Data;
using DalnoLin.Utility;
using txe;

namespace DalnoLin.Analysis;

public class SamplePoints
{
}
