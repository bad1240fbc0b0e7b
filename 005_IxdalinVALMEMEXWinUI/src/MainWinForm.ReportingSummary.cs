/*
 * Turns the object selected in the main window into the flat rows of a printable summary report.
 * Each row is a ReportingSummary holding a section heading, an object name and up to four column
 * heading and value pairs. GetReportingSummaryList picks a layout by testing the runtime type of
 * its argument in one if/else-if chain, where the first matching test wins. Most branches add one
 * header-only placeholder row when they produce no data rows. After the chain, separate type
 * checks can hand the rows to transmission-path and supervision helpers, whose returned lists
 * replace the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Data;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Deployment.Application;
using System.Xml.Serialization;
using Ixdalin.MAP.Communication.Common;

using Ixdalin.VALMEMEX.Domain;
using Ixdalin.VALMEMEX.Persistence;
using Ixdalin.VALMEMEX.Reporting;

using Syncfusion.Windows.Forms.Tools;

using AMS.Profile;

using log4net;
using log4net.Config;
using Syncfusion.Windows.Forms.Grid;
using System.Data.Odbc;
using NHibernate;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using AccessProfile = Ixdalin.VALMEMEX.Domain.AccessProfile;
using Area = Ixdalin.VALMEMEX.Domain.Area;
using AreaTimeModel = Ixdalin.VALMEMEX.Domain.AreaTimeModel;
using DayModel = Ixdalin.VALMEMEX.Domain.DayModel;
using Holiday = Ixdalin.VALMEMEX.Domain.Holiday;
using TimeModel = Ixdalin.VALMEMEX.Domain.TimeModel;


namespace Ixdalin.VALMEMEX.Win.UI
{
    public partial class MainWinForm : RibbonForm
    {
        #region Methods

        #region HardwareReportingMethods

        /// <summary>
        /// Builds the report rows for obj and returns a new list. A null obj fails every `is` test,
        /// so it matches no branch and no helper. In that case the result is an empty list. The
        /// rows keep the order of the source collections, except in the List&lt;Device&gt; branch,
        /// which sorts them.
        /// </summary>
        private List<ReportingSummary> GetReportingSummaryList(object obj)
        {
            // Every branch appends to this one list. The helper calls at the end may replace it
            // with the list they return, so use the returned value rather than this local
            // reference.
            List<ReportingSummary> openReports = new List<ReportingSummary>();

            // PortedDevice is tested before Port, and List<Area> before Area. An object matching
            // more than one test gets the layout of the first test it meets, so reordering these
            // branches changes which columns such objects get.
            if (obj is PortedDevice)
            {
                PortedDevice device = obj as PortedDevice;

                // Rows are built only when the device hangs under a parent that is visible. If
                // ConnectedTo is null or hidden, this branch adds nothing, not even a placeholder
                // row. For that case the method returns an empty list unless a helper below adds
                // rows.
                if (device != null && device.ConnectedTo != null && device.ConnectedTo.Visible)
                {
                    // A device with exactly one peripheral bus port is reported by the devices on
                    // that bus. The table has Device, Connected To and SIID columns. With zero or
                    // two or more bus ports, the per-port layout in the else branch is used
                    // instead.
                    if (device.GetPeripheralBusPortList().Count == 1)
                    {
                        // Only index 0 is read, which the Count == 1 test just above makes valid.
                        // Devices whose parent is missing or hidden are left out of the table.
                        foreach (Device pDevice in device.GetPeripheralBusPortList()[0].ConnectedDeviceList)
                        {
                            if (pDevice.ConnectedTo != null && pDevice.ConnectedTo.Visible)
                            {
                                var summary = new ReportingSummary
                                {
                                    Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                                    ObjectName = obj.ToString(),
                                    Column1Name = Program.ResourceManager.GetString("Device"),
                                    Column2Name = Program.ResourceManager.GetString("Connected To"),
                                    Column3Name = Program.ResourceManager.GetString("SIID"),
                                    Column1Value = pDevice.ToString(),
                                    Column2Value = pDevice.ConnectedTo != null ? pDevice.ConnectedTo.ToString() : string.Empty,
                                    Column3Value = pDevice.SIID
                                };
                                // There is one row per visible bus device, in the order
                                // ConnectedDeviceList gives them.
                                openReports.Add(summary);
                            }
                        }

                        // When every bus device was filtered out, or the bus has none, one row
                        // with headings and no values is added. The caller still gets the section,
                        // object name and column headings.
                        if (openReports.Count == 0)
                        {
                            var summary = new ReportingSummary
                            {
                                Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Device"),
                                Column2Name = Program.ResourceManager.GetString("Connected To"),
                                Column3Name = Program.ResourceManager.GetString("SIID")
                            };

                            openReports.Add(summary);
                        }
                    }
                    else
                    {
                        // This walks every entry in PortList, not only the peripheral bus ports,
                        // and skips ports that are not visible. Each visible port becomes a Port
                        // and Connected Device(s) row.
                        foreach (Port port in device.PortList)
                        {
                            if (port.Visible)
                            {
                                // A port with more than one connected device shows the localized
                                // "Multiple" text instead of a list. For example, a port with
                                // three devices shows "Multiple", while a port with one device or
                                // none shows whatever GetConnectedDevices returns.
                                var summary = new ReportingSummary
                                {
                                    Section = GlobalizedResourceManager.GetString("HardwareReportingSectionName").ToUpper(),
                                    ObjectName = obj.ToString(),
                                    Column1Name = Program.ResourceManager.GetString("Port"),
                                    Column2Name = Program.ResourceManager.GetString("Connected Device(s)"),
                                    Column1Value = port.ToString(),
                                    Column2Value = port.ConnectedDeviceList.Count > 1 ? Program.ResourceManager.GetString("Multiple") : port.GetConnectedDevices()
                                };
                                openReports.Add(summary);
                            }
                        }
                        // An extended coupler with a connected device container gets one extra row
                        // after its port rows. The Port column holds an asterisk followed by the
                        // container name, for example "*C1" for a container named C1, and the
                        // Connected Device(s) column is left unset.
                        CALDELIOExtendedCoupler extendedCoupler = obj as CALDELIOExtendedCoupler;
                        if (extendedCoupler != null && extendedCoupler.ConnectedDeviceContainer != null)
                        {
                            var summary = new ReportingSummary
                            {
                                Section = GlobalizedResourceManager.GetString("HardwareReportingSectionName").ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Port"),
                                Column2Name = Program.ResourceManager.GetString("Connected Device(s)"),
                                Column1Value = string.Format("*{0}", extendedCoupler.ConnectedDeviceContainer.Name)
                            };
                            openReports.Add(summary);
                        }
                        // This is the same asterisk-marked extra row for an EMIL120 device that
                        // has an LED table list. The row is added after the port rows and after
                        // any coupler row.
                        EMIL120Device emil120Device = obj as EMIL120Device;
                        if (emil120Device != null && emil120Device.ConnectedLEDTableList != null)
                        {
                            var summary = new ReportingSummary
                            {
                                Section = GlobalizedResourceManager.GetString("HardwareReportingSectionName").ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Port"),
                                Column2Name = Program.ResourceManager.GetString("Connected Device(s)"),
                                Column1Value = string.Format("*{0}", emil120Device.ConnectedLEDTableList.Name)
                            };
                            openReports.Add(summary);
                        }
                        // The placeholder is added only when no visible port and neither extra row
                        // produced anything. It uses the two per-port headings.
                        if (openReports.Count == 0)
                        {
                            var summary = new ReportingSummary
                            {
                                Section = GlobalizedResourceManager.GetString("HardwareReportingSectionName").ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Port"),
                                Column2Name = Program.ResourceManager.GetString("Connected Device(s)")
                            };

                            openReports.Add(summary);
                        }

                    }
                }
            }
            else if (obj is Port)
            {
                // A Port object is reported by its connected devices, with four columns. The Area
                // column sits between Device and Connected To.
                Port port = obj as Port;

                if (port != null)
                {
                    // As in the bus-device case, a device is listed only when it has a parent and
                    // that parent is visible.
                    foreach (Device pDevice in port.ConnectedDeviceList)
                    {
                        if (pDevice.ConnectedTo != null && pDevice.ConnectedTo.Visible)
                        {
                            // A device without an area gets an empty Area cell instead of a null
                            // value.
                            var summary = new ReportingSummary
                            {
                                Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Device"),
                                Column2Name = Program.ResourceManager.GetString("Area"),
                                Column3Name = Program.ResourceManager.GetString("Connected To"),
                                Column4Name = Program.ResourceManager.GetString("SIID"),
                                Column1Value = pDevice.ToString(),
                                Column2Value = pDevice.Area != null ? pDevice.Area.ToString() : string.Empty,
                                Column3Value = pDevice.ConnectedTo != null ? pDevice.ConnectedTo.ToString() : string.Empty,
                                Column4Value = pDevice.SIID
                            };
                            openReports.Add(summary);
                        }
                    }

                    // The placeholder carries all four headings, so an empty port still prints the
                    // same column layout as a populated one.
                    if (openReports.Count == 0)
                    {
                        var summary = new ReportingSummary
                        {
                            Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                            ObjectName = obj.ToString(),
                            Column1Name = Program.ResourceManager.GetString("Device"),
                            Column2Name = Program.ResourceManager.GetString("Area"),
                            Column3Name = Program.ResourceManager.GetString("Connected To"),
                            Column4Name = Program.ResourceManager.GetString("SIID"),
                        };

                        openReports.Add(summary);
                    }
                }
            }
            #endregion HardwareReportingMethods

            #region AreaReportingMethods
            else if (obj is List<Area>)
            {
                // Each area becomes one row, with no visibility filter and no sorting, in list
                // order. The Section is the upper-cased section name, while ObjectName is the same
                // resource text left in its original case.
                foreach (Area area in (obj as List<Area>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AreasReportingSectionName")).ToUpper(),
                        ObjectName = (GlobalizedResourceManager.GetString("AreasReportingSectionName")),
                        Column1Name = Program.ResourceManager.GetString("Area"),
                        Column2Name = Program.ResourceManager.GetString("SIID"),
                        Column1Value = area.ToString(),
                        Column2Value = area.SIID
                    };

                    openReports.Add(summary);
                }
                // An empty area list still yields one row with the Area and SIID headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AreasReportingSectionName")).ToUpper(),
                        ObjectName = (GlobalizedResourceManager.GetString("AreasReportingSectionName")),
                        Column1Name = Program.ResourceManager.GetString("Area"),
                        Column2Name = Program.ResourceManager.GetString("SIID"),
                    };
                    openReports.Add(summary);
                }
            }
            else if (obj is Area)
            {
                // A single area lists what it contains, using the Device, Connected To and SIID
                // headings. Contained areas, if any, come first, then the area's devices.
                Area area = obj as Area;
                if (area != null)
                {
                    // For a Level2Area, each contained area becomes a row before any device rows.
                    // Its Connected To cell is left unset and its SIID fills the third column.
                    if (area is Level2Area)
                    {
                        foreach (Level2Area containedAreas in (area as Level2Area).ContainedAreaList)
                        {
                            var areaSummary = new ReportingSummary
                            {
                                Section = (GlobalizedResourceManager.GetString("AreasReportingSectionName")).ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Device"),
                                Column2Name = Program.ResourceManager.GetString("Connected To"),
                                Column3Name = Program.ResourceManager.GetString("SIID"),
                                Column1Value = containedAreas.ToString(),
                                Column3Value = containedAreas.SIID
                            };
                            openReports.Add(areaSummary);
                        }
                    }

                    // Unlike the hardware branches, devices with no parent at all are included
                    // here. Only devices attached to a hidden parent are skipped.
                    foreach (Device device in area.DeviceList)
                    {
                        if (device.ConnectedTo == null || (device.ConnectedTo != null && device.ConnectedTo.Visible))
                        {
                            // The Connected To cell is empty for unattached devices and holds the
                            // parent's text otherwise.
                            var summary = new ReportingSummary
                            {
                                Section = (GlobalizedResourceManager.GetString("AreasReportingSectionName")).ToUpper(),
                                ObjectName = obj.ToString(),
                                Column1Name = Program.ResourceManager.GetString("Device"),
                                Column2Name = Program.ResourceManager.GetString("Connected To"),
                                Column3Name = Program.ResourceManager.GetString("SIID"),
                                Column1Value = device.ToString(),
                                Column2Value = device.ConnectedTo != null ? device.ConnectedTo.ToString() : string.Empty,
                                Column3Value = device.SIID
                            };
                            openReports.Add(summary);
                        }
                    }
                    // The placeholder is added only when neither contained areas nor devices
                    // produced a row. Because of that, a Level2Area with sub-areas but no devices
                    // gets no placeholder.
                    if (openReports.Count == 0)
                    {
                        var summary = new ReportingSummary
                        {
                            Section = (GlobalizedResourceManager.GetString("AreasReportingSectionName")).ToUpper(),
                            ObjectName = obj.ToString(),
                            Column1Name = Program.ResourceManager.GetString("Device"),
                            Column2Name = Program.ResourceManager.GetString("Connected To"),
                            Column3Name = Program.ResourceManager.GetString("SIID"),
                        };
                        openReports.Add(summary);
                    }
                }
            }
            #endregion AreaReportingMethods

            #region HardwareReportingMethods2
            else if (obj is List<Device>)
            {
                // Rows are keyed by the device's display text, so the output is ordered by that
                // text using the default string comparer. Devices with the same display text are
                // kept together, in list order.
                var sortedList = new SortedList<string, List<ReportingSummary>>();

                // The same filter as for area devices applies here. A device is kept when it has
                // no parent or its parent is visible, and each kept device becomes a four-column
                // row.
                foreach (Device device in (obj as List<Device>))
                {
                    if (device.ConnectedTo == null || (device.ConnectedTo != null && device.ConnectedTo.Visible))
                    {
                        var summary = new ReportingSummary
                        {
                            Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                            ObjectName = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")),
                            Column1Name = Program.ResourceManager.GetString("Device"),
                            Column2Name = Program.ResourceManager.GetString("Area"),
                            Column3Name = Program.ResourceManager.GetString("Connected To"),
                            Column4Name = Program.ResourceManager.GetString("SIID"),
                            Column1Value = device.ToString(),
                            Column2Value = device.Area != null ? device.Area.ToString() : string.Empty,
                            Column3Value = device.ConnectedTo != null ? device.ConnectedTo.ToString() : string.Empty,
                            Column4Value = device.SIID
                        };

                        // This list collects the rows whose devices share one display text, so
                        // duplicate names keep separate rows instead of colliding on the
                        // SortedList key.
                        List<ReportingSummary> sameNameRows;
                        // The first device with a given text creates its bucket, and later ones
                        // append to it. For example, devices "Door", "Alarm" and "Door" in that
                        // order give buckets Alarm:[Alarm] and Door:[Door, Door], so the output is
                        // Alarm, then the first Door, then the second Door.
                        if (!sortedList.TryGetValue(device.ToString(), out sameNameRows))
                        {
                            sameNameRows = new List<ReportingSummary>();
                            sortedList.Add(device.ToString(), sameNameRows);
                        }
                        sameNameRows.Add(summary);
                    }
                }
                // SortedList.Values are read in key order, so adding each bucket in turn makes
                // openReports sorted by display text, with equal texts in their original list
                // order.
                foreach (List<ReportingSummary> openReportGroup in sortedList.Values)
                {
                    openReports.AddRange(openReportGroup);
                }
                // The placeholder covers both an empty input list and a list where every device
                // was filtered out.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")).ToUpper(),
                        ObjectName = (GlobalizedResourceManager.GetString("HardwareReportingSectionName")),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("Connected To"),
                        Column4Name = Program.ResourceManager.GetString("SIID"),
                    };

                    openReports.Add(summary);
                }
            }
            #endregion HardwareReportingMethods2

            #region AccessReportingMethods
            else if (obj is List<OperationSet>)
            {
                // Each permission set becomes a single-column Name row, using ToString, under the
                // access section, with no filtering.
                foreach (OperationSet operationSet in (obj as List<OperationSet>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Permission Sets"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = operationSet.ToString()
                    };

                    openReports.Add(summary);
                }
                // An empty list yields one row with only the Name heading, which keeps the
                // Permission Sets block in the report.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Permission Sets"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<DayModel>)
            {
                // Day models use the same single Name column layout as permission sets, differing
                // only in the object name.
                foreach (DayModel dayModel in (obj as List<DayModel>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Day Models"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = dayModel.ToString()
                    };

                    openReports.Add(summary);
                }
                // The placeholder for an empty day model list has the Name heading and no value.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Day Models"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<TimeModel>)
            {
                // Time models are listed one per row by their ToString text under the Time Models
                // object name.
                foreach (TimeModel timeModel in (obj as List<TimeModel>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Time Models"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = timeModel.ToString()
                    };

                    openReports.Add(summary);
                }
                // An empty time model list still produces one heading-only row.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Time Models"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<Holiday>)
            {
                // Holidays carry four columns. Priority is turned to text with ToString, while
                // NextOccurrence and HolidayDescription are copied into the cells as the holiday
                // provides them.
                foreach (Holiday holiday in (obj as List<Holiday>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Holidays"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("Priority"),
                        Column3Name = Program.ResourceManager.GetString("Next Occurrence"),
                        Column4Name = Program.ResourceManager.GetString("Description"),
                        Column1Value = holiday.ToString(),
                        Column2Value = holiday.Priority.ToString(),
                        Column3Value = holiday.NextOccurrence,
                        Column4Value = holiday.HolidayDescription
                    };

                    openReports.Add(summary);
                }
                // The placeholder repeats all four holiday headings so the empty table keeps its
                // shape.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Holidays"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("Priority"),
                        Column3Name = Program.ResourceManager.GetString("Next Occurrence"),
                        Column4Name = Program.ResourceManager.GetString("Description")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<AreaTimeModel>)
            {
                // Area time models are listed by their ToString text in a single Name column.
                foreach (AreaTimeModel areaTimeModel in (obj as List<AreaTimeModel>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Area Time Models"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = areaTimeModel.ToString()
                    };

                    openReports.Add(summary);
                }
                // An empty area time model list still produces one heading-only row.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Area Time Models"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<AccessProfile>)
            {
                // Access profiles are listed by their ToString text in a single Name column.
                foreach (AccessProfile accessProfile in (obj as List<AccessProfile>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Access Profiles"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = accessProfile.ToString()
                    };

                    openReports.Add(summary);
                }
                // An empty access profile list still produces one heading-only row.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Access Profiles"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<SmartkeyProfile>)
            {
                // Smartkey profiles are listed by their ToString text in a single Name column.
                foreach (SmartkeyProfile smartkeyProfile in (obj as List<SmartkeyProfile>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Smartkey Profiles"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column1Value = smartkeyProfile.ToString()
                    };

                    openReports.Add(summary);
                }
                // An empty smartkey profile list still produces one heading-only row.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Smartkey Profiles"),
                        Column1Name = Program.ResourceManager.GetString("Name")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<PanelUser>)
            {
                // Only users whose AccountType is InPanel are reported, and every other account
                // type is skipped. A list holding only other kinds of users therefore ends with
                // just the placeholder row.
                foreach (PanelUser user in (obj as List<PanelUser>))
                {
                    if (user.AccountType == UserAccountTypes.InPanel)
                    {
                        // The Active cell is looked up in the resource manager under the key "Yes"
                        // or "No", so it is localized. The user type is converted to text through
                        // PanelUserOptions.
                        var summary = new ReportingSummary
                        {
                            Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                            ObjectName = Program.ResourceManager.GetString("Users"),
                            Column1Name = Program.ResourceManager.GetString("User Name"),
                            Column2Name = Program.ResourceManager.GetString("User Login"),
                            Column3Name = Program.ResourceManager.GetString("User Type"),
                            Column4Name = Program.ResourceManager.GetString("Active"),
                            Column1Value = user.ToString(),
                            Column2Value = user.UserLoginIdString,
                            Column3Value = PanelUserOptions.ConvertToString(user.UserType),
                            Column4Value = Program.ResourceManager.GetString(user.Active ? "Yes" : "No")
                        };

                        openReports.Add(summary);
                    }
                }
                // The placeholder covers both an empty list and a list with no in-panel users.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("AccessReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Users"),
                        Column1Name = Program.ResourceManager.GetString("User Name"),
                        Column2Name = Program.ResourceManager.GetString("User Login"),
                        Column3Name = Program.ResourceManager.GetString("User Type"),
                        Column4Name = Program.ResourceManager.GetString("Active")
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<ScheduledAction>)
            {
                // Each scheduled action becomes a four-column row under the schedules section.
                // TimeConstraint is read directly for the frequency and run text, so every action
                // in the list must have one set.
                foreach (ScheduledAction timerModel in (obj as List<ScheduledAction>))
                {
                    // Enabled goes through YesNoOptions and the frequency through
                    // ScheduleFrequencyOptions, so both cells show converted text rather than raw
                    // enum or boolean values.
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("SchedulesReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Schedules"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("Enabled"),
                        Column3Name = Program.ResourceManager.GetString("Frequency"),
                        Column4Name = Program.ResourceManager.GetString("Run"),
                        Column1Value = timerModel.ToString(),
                        Column2Value = YesNoOptions.ConvertToString(timerModel.IsEnabled ? YesNoTypes.Yes : YesNoTypes.No),
                        Column3Value = ScheduleFrequencyOptions.ConvertToString(timerModel.TimeConstraint.FrequencyType),
                        Column4Value = timerModel.TimeConstraint.RunOnString
                    };

                    openReports.Add(summary);
                }
                // An empty schedule list yields one row with the four schedule headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (GlobalizedResourceManager.GetString("SchedulesReportingSectionName")).ToUpper(),
                        ObjectName = Program.ResourceManager.GetString("Schedules"),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("Enabled"),
                        Column3Name = Program.ResourceManager.GetString("Frequency"),
                        Column4Name = Program.ResourceManager.GetString("Run")
                    };

                    openReports.Add(summary);
                }
            }

            else if (obj is EventGroups)
            {
                // An event group collection is reported one row per event from AllEvent. Each
                // row's object name comes from the event's own parent group, so events from
                // different groups can carry different object names within one result.
                EventGroups eventGroup = obj as EventGroups;

                if (eventGroup != null)
                {
                    // The flag records whether any event belonged to the Alarms group, and objName
                    // holds the group name of the last event seen. Both are read again only by the
                    // placeholder block below.
                    bool enableAlarmCountFlag = false;
                    string objName = "";

                    foreach (LoggingEvent loggingEvent in eventGroup.AllEvent)
                    {
                        var summary = new ReportingSummary
                        {
                            Section = Program.ResourceManager.GetString("PanelEventGroups").ToUpper(),
                        };
                        // ParentEventGroups is dereferenced for every event, so each event in
                        // AllEvent must have a parent group set.
                        objName = EventGroupNameOptions.ConvertToString(loggingEvent.ParentEventGroups.EventGroupNameType);
                        summary.ObjectName = objName;
                        summary.Column1Name = (Program.ResourceManager.GetString("EventName"));
                        summary.Column1Value = (loggingEvent.Name).ToString();

                        summary.Column2Name = (Program.ResourceManager.GetString("LoggedColumnHeader"));
                        // IsLogged and IsPrinted are written with bool.ToString, so these cells
                        // hold "True" or "False" and are not passed through the resource manager.
                        summary.Column2Value = (loggingEvent.IsLogged).ToString();
                        
                        summary.Column3Name = (Program.ResourceManager.GetString("PrintedColumnHeader"));
                        summary.Column3Value = (loggingEvent.IsPrinted).ToString();

                        // Only events in the Alarms group get the fourth, alarm-counting column.
                        // Rows for other groups leave Column4 unset, so column counts can differ
                        // between rows of one result.
                        if (loggingEvent.ParentEventGroups.EventGroupNameType == EventGroupNameTypes.Alarms)
                        {
                            enableAlarmCountFlag = true;
                            summary.Column4Name = (Program.ResourceManager.GetString("IsEnabledForAlarmCountingColumnHeader"));
                            summary.Column4Value = (loggingEvent.IsEnabledForAlarmCounting).ToString();
                        }

                        openReports.Add(summary);
                    }
                    // Reaching this block means AllEvent yielded no events, so the loop never ran.
                    // At that point objName still has its initial value and the alarm flag is
                    // still false, so the placeholder gets that initial object name and no fourth
                    // heading.
                    if (openReports.Count == 0)
                    {
                        var summary = new ReportingSummary
                        {
                            Section = Program.ResourceManager.GetString("PanelEventGroups").ToUpper(),
                        };
                        summary.ObjectName = objName;
                        summary.Column1Name = (Program.ResourceManager.GetString("EventName"));
                        summary.Column2Name = (Program.ResourceManager.GetString("LoggedColumnHeader"));
                        summary.Column3Name = (Program.ResourceManager.GetString("PrintedColumnHeader"));
                        if (enableAlarmCountFlag)
                        {
                            summary.Column4Name = (Program.ResourceManager.GetString("IsEnabledForAlarmCountingColumnHeader"));
                        }

                        openReports.Add(summary);
                    }
                }

            }

            else if (obj is List<LSPointTypes>)
            {
                // isStandard follows the Custom flag of the last point type processed. The
                // placeholder block below reads it to choose its object name.
                bool isStandard = false;

                foreach (LSPointTypes pointType in (obj as List<LSPointTypes>))
                {
                    
                    var summary = new ReportingSummary
                    {
                        Section = Program.ResourceManager.GetString("PointTypes").ToUpper(),
                    };

                    // Custom point types are grouped under CustomPointTypes and the others under
                    // StandardPointTypes. The choice is made row by row, so a mixed list produces
                    // both object names.
                    if (pointType.Custom)
                    {
                        summary.ObjectName = Program.ResourceManager.GetString("CustomPointTypes");
                        isStandard = false;
                    }
                    else
                    {
                        summary.ObjectName = Program.ResourceManager.GetString("StandardPointTypes");
                        isStandard = true;
                    }
                    summary.Column1Name = (Program.ResourceManager.GetString("NameColumnHeader"));
                    summary.Column1Value = (pointType.Name).ToString();

                    openReports.Add(summary);
                }

                // This block runs only when the list is empty, so the loop did not run and
                // isStandard is still false. The placeholder is therefore labelled as custom point
                // types, and it has no column heading.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = Program.ResourceManager.GetString("PointTypes").ToUpper(),
                    };
                    if (!isStandard)
                    {
                        summary.ObjectName = Program.ResourceManager.GetString("CustomPointTypes");
                    }
                    else
                    {
                        summary.ObjectName = Program.ResourceManager.GetString("StandardPointTypes");
                    }

                    openReports.Add(summary);
                }
            }

            else if (obj is List<VirtualPointDevice>)
            {
                // Virtual point devices are listed with no visibility filter. Both Section and
                // ObjectName are upper-cased here, while most other branches upper-case only the
                // Section.
                foreach (VirtualPointDevice virtualDevice in (obj as List<VirtualPointDevice>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualPoints")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID"),
                        Column1Value = virtualDevice.ToString(),
                        Column2Value = virtualDevice.Area != null ? virtualDevice.Area.ToString() : string.Empty,
                        Column3Value = virtualDevice.SIID
                    };
                    openReports.Add(summary);
                }
                // An empty virtual point list still yields one row with the Device, Area and SIID
                // headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualPoints")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID"),
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<VirtualOutputDevice>)
            {
                // Virtual outputs use the same three-column layout as virtual points under a
                // different object name.
                foreach (VirtualOutputDevice virtualDevice in (obj as List<VirtualOutputDevice>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualOutputs")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID"),
                        Column1Value = virtualDevice.ToString(),
                        Column2Value = virtualDevice.Area != null ? virtualDevice.Area.ToString() : string.Empty,
                        Column3Value = virtualDevice.SIID
                    };
                    openReports.Add(summary);
                }
                // An empty virtual output list still yields one row with the three headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualOutputs")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID"),
                    };

                    openReports.Add(summary);
                }
            }
            else if (obj is List<VirtualKeySwitchDevice>)
            {
                // Virtual key switches use the same three-column layout under their own object
                // name.
                foreach (VirtualKeySwitchDevice virtualDevice in (obj as List<VirtualKeySwitchDevice>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualKeySwitches")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID"),
                        Column1Value = virtualDevice.ToString(),
                        Column2Value = virtualDevice.Area != null ? virtualDevice.Area.ToString() : string.Empty,
                        Column3Value = virtualDevice.SIID
                    };
                    openReports.Add(summary);
                }
                // An empty virtual key switch list still yields one row with the three headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("VirtualDevices")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("VirtualKeySwitches")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Device"),
                        Column2Name = Program.ResourceManager.GetString("Area"),
                        Column3Name = Program.ResourceManager.GetString("SIID")
                    };

                    openReports.Add(summary);
                }
            }

            else if (obj is List<InternalProgramUI>)
            {
                // Internal programs are listed by InternalProgramName rather than ToString. Their
                // ObjectName is the section resource text left in its original case.
                foreach (InternalProgramUI internalProgramUI in (obj as List<InternalProgramUI>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = Program.ResourceManager.GetString("InternalPrograms").ToUpper(),
                    };

                    summary.ObjectName = Program.ResourceManager.GetString("InternalPrograms");

                    summary.Column1Name = (Program.ResourceManager.GetString("NameColumnHeader"));
                    summary.Column1Value = internalProgramUI.InternalProgramName;

                    openReports.Add(summary);
                }
                // An empty internal program list yields one row with the name heading only.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = Program.ResourceManager.GetString("InternalPrograms").ToUpper(),
                    };

                    summary.ObjectName = Program.ResourceManager.GetString("InternalPrograms");
                    summary.Column1Name = (Program.ResourceManager.GetString("NameColumnHeader"));
                    openReports.Add(summary);

                }
            }
            else if (obj is InternalProgramUI)
            {
                // A single internal program lists the devices in IPDeviceListPP under the
                // program's own name.
                InternalProgramUI internalProgramUI = obj as InternalProgramUI;

                if (internalProgramUI != null)
                {
                    foreach (PointDevice pDevice in internalProgramUI.IPDeviceListPP)
                    {
                        // Null entries in the device list are skipped. The remaining devices use
                        // the same filter as areas: no parent, or a visible parent.
                        if (pDevice != null)
                        {
                            if (pDevice.ConnectedTo == null || (pDevice.ConnectedTo != null && pDevice.ConnectedTo.Visible))
                            {
                                var summary = new ReportingSummary
                                {
                                    Section = (Program.ResourceManager.GetString("InternalPrograms")).ToUpper(),
                                    ObjectName = internalProgramUI.InternalProgramName,
                                    Column1Name = Program.ResourceManager.GetString("Device"),
                                    Column2Name = Program.ResourceManager.GetString("Connected To"),
                                    Column3Name = Program.ResourceManager.GetString("SIID"),
                                    Column1Value = pDevice.ToString(),
                                    Column2Value = pDevice.ConnectedTo != null ? pDevice.ConnectedTo.ToString() : string.Empty,
                                    Column3Value = pDevice.SIID
                                };
                                openReports.Add(summary);
                            }
                        }
                    }

                    // The placeholder is added when the device list was empty or held only null or
                    // filtered-out devices.
                    if (openReports.Count == 0)
                    {
                        var summary = new ReportingSummary
                        {
                            Section = (Program.ResourceManager.GetString("InternalPrograms")).ToUpper(),
                            ObjectName = internalProgramUI.InternalProgramName,
                            Column1Name = Program.ResourceManager.GetString("Device"),
                            Column2Name = Program.ResourceManager.GetString("Connected To"),
                            Column3Name = Program.ResourceManager.GetString("SIID")
                        };

                        openReports.Add(summary);
                    }
                }
            }

            else if (obj is List<IPReceiver>)
            {
                // IP receivers are listed by their Name property and SIID, not ToString. Both
                // Section and ObjectName are upper-cased.
                foreach (IPReceiver ipReceiver in (obj as List<IPReceiver>))
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("IPCommunicator")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("IPReceivers")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("SIID"),
                        Column1Value = ipReceiver.Name,
                        Column2Value = ipReceiver.SIID
                    };
                    openReports.Add(summary);
                }
                // An empty receiver list yields one row with the Name and SIID headings.
                if (openReports.Count == 0)
                {
                    var summary = new ReportingSummary
                    {
                        Section = (Program.ResourceManager.GetString("IPCommunicator")).ToUpper(),
                        ObjectName = (Program.ResourceManager.GetString("IPReceivers")).ToUpper(),
                        Column1Name = Program.ResourceManager.GetString("Name"),
                        Column2Name = Program.ResourceManager.GetString("SIID")
                    };
                    openReports.Add(summary);
                }
            }
            #endregion AccessReportingMethods

            #region AddingTransmissionPathPropertyToDeviceReport

            // These checks sit outside the else-if chain, so they run whichever branch above
            // matched, or none. Each helper receives the rows built so far, and whatever it
            // returns becomes the new openReports.
            if (obj != null && obj is EthernetDevice)
            {
                openReports = GenerateTransmissionPathSummaryReport((EthernetDevice)(obj as EthernetDevice), openReports);
            }

            // This check is independent of the Ethernet one. An object passing both tests goes
            // through both helpers in turn, and the second helper gets the first helper's output.
            if (obj != null && obj is WirelessModemDevice)
            {
                openReports = GenerateTransmissionPathSummaryReport((WirelessModemDevice)(obj as WirelessModemDevice), openReports);
            }

            #endregion AddingTransmissionPathPropertyToDeviceReport


            #region AddingSupervisionLDPropertiesToDeviceReport

            // Supervision rows are applied last, after any transmission-path processing. This
            // helper also receives and replaces the current list.
            if (obj != null && obj is UserSupervisionDevice)
            {
                openReports = GenerateSupervisionLDSummaryReport((UserSupervisionDevice)(obj as UserSupervisionDevice), openReports);
            }

            #endregion AddingSupervisionLDPropertiesToDeviceReport
            // The list is empty for null input, for types that match no branch, and for a ported
            // device without a visible parent, unless one of the helpers above added rows.
            return openReports;
        }
        #endregion
    }
}
