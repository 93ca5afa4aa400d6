using System.Drawing;
using QLabelSDK;

namespace Demo
{
    /// <summary>The ports the printer can be reached through.</summary>
    public enum WORKPORTS { P_USB, P_LPT, P_SERIAL, P_LAN }

    /// <summary>The edge of an object that a resize drag holds.</summary>
    public enum ObjectEdges { None, Left, Right }

    /// <summary>Directions of a printed object; the R_V_ ones are for vertical text.</summary>
    public enum ObjectRotation { R_0, R_90, R_180, R_270, R_V_0, R_V_90, R_V_180, R_V_270 }

    /// <summary>The state that a text or picture object of a line carries in its Tag.</summary>
    public class MouseTag
    {
        public RotateFlipType rotate = RotateFlipType.RotateNoneFlipNone;
        public ObjectEdges pressEdge = ObjectEdges.None;
        public Point startP;
        public DitherType dithering = DitherType.NONE;
    }
}
