/*
 * Tells completion handlers which flight path finished; FlightPath.OnFlightCompleted passes
 * itself, so this is the live path object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Data
{
    public class FlightCompletedEventArgs : EventArgs
    {
        private FlightPath _flightPath;

        public FlightCompletedEventArgs(FlightPath fp)
        {
            this._flightPath = fp;
        }

        public FlightPath FlightPath => this._flightPath;
    }
}
