/*
 * Field-less struct marked NativeCppClass; its MarshalCopy has an empty body, so copying moves
 * nothing.
 */
using System.Runtime.CompilerServices;

namespace NativeLayout;

[NativeCppClass]
internal struct NativeClassBase
{
	[SpecialName]
	public unsafe static void MarshalCopy(NativeClassBase* destination, NativeClassBase* source)
	{
	}
}
