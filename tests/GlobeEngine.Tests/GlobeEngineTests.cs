using System.Collections.Generic;
using DalnoLin.Controls;
using DalnoLin.Data;
using Xunit;

namespace GlobeEngine.Tests
{
    public class GlobeEngineTests
    {
        // Program G tells its own orbit apart from other flights by the fly id: the completion
        // event of an orbit must carry the id the orbit was started with, and only when it ends.
        [Fact]
        public void OrbitCompletionCarriesItsFlyId()
        {
            using (var control = new SceneControl())
            {
                var completed = new List<int>();
                control.GlobeManipulator.FlyCompletedEvent += e => completed.Add(e.FlyID);

                var options = new GlobeManipulator.FlyAroundPointOptions { flyId = 42, alwaysFly = true };
                control.GlobeManipulator.FlyAroundPoint(new GeoPoint(116.39, 39.91, 50.0), options);
                Assert.Empty(completed);

                control.GlobeManipulator.StopFlight();
                Assert.Equal(new[] { 42 }, completed);
                Assert.Equal(116.39, control.GlobeManipulator.Viewpoint.FocalPoint.Longitude, 6);
            }
        }
    }
}
