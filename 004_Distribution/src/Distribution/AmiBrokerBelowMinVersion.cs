/*
 * Defines an exception with a fixed message, raised when an installed AmiBroker is older than the
 * minimum supported version.
 */
using System;

namespace Distribution
{
    #region Class - Exceptions

	public class AmiBrokerBelowMinVersion : ApplicationException
    {
        public AmiBrokerBelowMinVersion()
        {
        }

        public override string Message
        {
            get
            {
                // The message is constant, so the version it names must be edited here if the
                // minimum changes.
                return "The version of AmiBroker is below 5.30.4 build 5108 which is the minimum version required.";
            }
        }
    }

    #endregion
}
