/*
 * Wraps a single settable OutlineType value in a plain arguments class.
 */
namespace GarneVex.Authentication.Login
{
    public class OutLineApplyArgs
    {
        public OutlineType OutlineType { get; set; }
    }
}
