using System;
using System.Reflection;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Static generator class for generating SIIDs for areas.
    /// </summary>
    public static class AreaSIIDGenerator
    {
        #region Fields

        static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        static int m_L1AreaNumber = 0;
        static string m_LastAreaSiid = string.Empty;

        #endregion

        #region Methods

        /// <summary>
        /// Generates an SIID for an area based on its parent panel
        /// </summary>
        /// <returns></returns>
        internal static string GenerateSIIDForArea(Area area, int networkNumber, int panelNumber, int areaNumber)
        {
            // Format "network.panel.kind.kindNumber.area". For example, a plain Area on network 1,
            // panel 2, area 5 gives "1.2.Area.2.5", and a control panel area gives
            // "1.2.ControlPanelArea.1.5".
            string siidPart1 = (area is ControlPanelArea) ? "ControlPanelArea" : "Area";
            int siidPart2 = (area is ControlPanelArea) ? 1 : 2;

            string fullSiid = string.Format("{0}.{1}.{2}.{3}.{4}",
                networkNumber,
                panelNumber,
                siidPart1,
                siidPart2,
                areaNumber);

            if (m_Logger.IsDebugEnabled)
            {
                m_Logger.DebugFormat("Generating new Area SIID: {0}", fullSiid);
            }

            return fullSiid;
        }

        /// <summary>
        /// This method genarates the SIID for new Level1Area.
        /// </summary>
        /// <param name="area">The area whose SIID need to be generated.</param>
        /// <returns>The generated SIID for area.</returns>
        public static string GenerateSIIDForLevel1Area(Area area)
        {
            // The counter restarts at 1 whenever the parent SIID differs from the last one seen.
            // Repeated calls for the same parent number the children 1, 2, 3 and so on.
            // Interleaving two parents restarts both counters.
            if (area.SIID != m_LastAreaSiid)
            {
                m_L1AreaNumber = 1;
                m_LastAreaSiid = area.SIID;
            }
            else
            {
                m_L1AreaNumber++;
            }

            // Expects at least five dot-separated parts, as produced by GenerateSIIDForArea. Index
            // 4 is the area number.
            string[] commonPart = area.SIID.Split('.');
            int networkNumber = area.Panel.SIIDNetworkIdentifier;
            // TryParse sets its out value to 0 on failure, so the panel-based value assigned just
            // before is replaced by whatever the SIID yields.
            int.TryParse(commonPart[0], out networkNumber);

            int panelNumber = area.Panel.SIIDPanelIdentifier;
            int.TryParse(commonPart[1], out panelNumber);
            
            int areaNumber = 0;
            int.TryParse(commonPart[4], out areaNumber);

            // For example, parent "1.2.Area.2.5" on its second call gives "1.2.DetectorZone.5.2".
            return string.Format("{0}.{1}.DetectorZone.{2}.{3}", networkNumber, panelNumber, areaNumber, m_L1AreaNumber);
        }

        /// <summary>
        /// This method resets all the private field used to generate SIID for new Level1Area.
        /// </summary>
        public static void ResetLevel1Area()
        {
            m_L1AreaNumber = 0;
            m_LastAreaSiid = string.Empty;
        }
        #endregion
    }
}
