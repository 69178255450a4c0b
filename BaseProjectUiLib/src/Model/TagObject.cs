/*
 * Pairs a Colors backup with any extra object through plain properties that store and return the
 * references unchanged.
 */
namespace BaseProjectUiLib.Model
{
    public class TagObject
    {
        Colors m_colors;
        public Colors ControlColors 
        {
            get { return m_colors; }
            set { m_colors = value; }
        }
        object m_info;
        public object Info
        {
            get { return m_info; }
            set { m_info = value; }
        }
    }
}
