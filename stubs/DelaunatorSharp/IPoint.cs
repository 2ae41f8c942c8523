// Stand-in for DelaunatorSharp.IPoint (DelaunatorSharp is not served): a point in the plane.
namespace DelaunatorSharp
{
    public interface IPoint
    {
        double X { get; set; }

        double Y { get; set; }
    }
}
