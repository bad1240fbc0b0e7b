/*
 * Checks whether the current session's panel uses a 2048-bit RSA key, returning true only when
 * every nested condition holds and false otherwise.
 */
using Ixdalin.VALMEMEX.Domain;

namespace Ixdalin.UtilitiesComm
{
    public class GetConnectedPanelVersion
    {
        public static bool ConnectedPanelVersion_2048()
        {
            var retval = false;
            // The null check runs first so the later property reads never touch a missing panel.
            if (ValmemexSession.CurrentPanel != null)
            {
                if (ValmemexSession.CurrentPanel.PanelFirmwareVersionType >= Ixdalin.VALMEMEX.Domain.FwType.FwType3_08)
                {
                    if (ValmemexSession.Connected)
                    {
                        if (ValmemexSession.CurrentPanel.RSAKeySize == "2048")
                        {
                            retval = true;
                        }
                    }
                }
            }
            return retval;
        }
    }

}
