/*
 * Abstract base for devices holding one settable tracking flag, default false.
 */
namespace BaseProjectUiLib.Model
{
    public abstract class Device
    {
        private bool m_trackingOn;
        public bool TrackingOn
        {
            get { return m_trackingOn; }
            set { m_trackingOn = value; }
        }
    }
}
