/*
 * Offers as standard values only those areas on the current panel that no virtual output device
 * holds yet. Areas from every device's list are pooled first. The panel's sorted area list is then
 * filtered against that pool, so the result keeps its sorted order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
    class VirtualOutputAreaCollectionConverter:IxdalinCollectionConverter
    {
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            //获取当前面板上虚拟输出组内已有的区域
            List<Area> AreaReplica=new List<Area>();

            foreach (VirtualOutputDevice vod in ValmemexSession.CurrentPanel.GetVirtualOutputList())
            {
                if (vod.VirtualOutputAreaListPP.Count > 0)
                {
                    AreaReplica.AddRange(vod.VirtualOutputAreaListPP);
                }
            }

            //再取当前面板上所有区域，进行筛选得到可用区域集合
            List<Area> currentAreaList=new List<Area>();
            foreach (Area a in ValmemexSession.CurrentPanel.GetAllAreaSortedList())
            {
                // The pool may hold the same area more than once when several devices list it, but
                // Contains gives the same answer either way.
                if(!AreaReplica.Contains(a))
                {
                    currentAreaList.Add(a);
                }
            }

            return new StandardValuesCollection(currentAreaList);
        }
    }
}
