/*
 * Groups tower records into power lines. ExcelPower walks PowerNode records in the given order and
 * starts a new PowerLine each time LineName changes. Each line gets its towers and a matching
 * point list built from their TowerPoint values. PowerLine only holds those three values and
 * exposes them read-only.
 */
using System.Collections.Generic;
using System.Linq;
using GeoScene.Data;
using Xml = System.Xml.Serialization;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 杆塔结点，在Excel中解析后的对象
    /// </summary>
    public class PowerNode
    {
        /// <summary>
        /// 杆塔号
        /// </summary>
        public string TowerNo;
        /// <summary>
        /// 杆塔类型
        /// </summary>
        public string TowerKind;
        /// <summary>
        /// 线路名称
        /// </summary>
        public string LineName;
        /// <summary>
        /// 地市局
        /// </summary>
        public string PowerSupplyBureauName;
        /// <summary>
        /// 运行部门
        /// </summary>
        public string OperationDepartment;
        /// <summary>
        /// 电压等级
        /// </summary>
        public string VoltageGrade;
        /// <summary>
        /// 维护班组
        /// </summary>
        public string MaintenanceTeam;
        /// <summary>
        /// 运行状态
        /// </summary>
        public string OperationState;
        /// <summary>
        /// 位置
        /// </summary>
        public GSOPoint3d TowerPoint;
        /// <summary>
        /// 旋转角度
        /// </summary>
        public double Rotate;
    }

    /// <summary>
    /// 一条线路
    /// </summary>
    public class PowerLine
    {
        private string lineName = null;
        PowerNode[] nodes = null;
        GSOPoint3ds points = null;
        /// <summary>
        /// 构造一条线路
        /// </summary>
        /// <param name="nodes">杆塔数组</param>
        /// <param name="lineName">杆塔名</param>
        /// <param name="pnts">线路的位置</param>
        public PowerLine(PowerNode[] nodes, string lineName, GSOPoint3ds pnts)
        {
            this.nodes = nodes;
            this.lineName = lineName;
            this.points = pnts;
        }
        /// <summary>
        /// 线路名称
        /// </summary>
        public string LineName
        {
            get { return lineName; }
        }
        /// <summary>
        /// 线路上的杆塔数组
        /// </summary>
        public PowerNode[] Nodes
        {
            get { return nodes; }
        }
        public GSOPoint3ds Points
        {
            get { return points; }
        }
    }
    /// <summary>
    /// Excel解析
    /// </summary>
    public class ExcelPower
    {
        PowerLine[] lines = null;

        /// <summary>
        /// Grouping is by consecutive runs, not by name: names A, A, B, A give three lines (A with
        /// two towers, B with one, A again with one). Input must be sorted by line to get one line
        /// per name.
        /// </summary>
        public ExcelPower(PowerNode[] nodes)
        {
            List<PowerLine> list = new List<PowerLine>();
            List<PowerNode> ltnode = new List<PowerNode>();
            string strname = null;
            GSOPoint3ds ltpnts = null;
            // A null nodes array throws NullReferenceException here.
            foreach (var node in nodes)
            {
                // The first node must have a non-null LineName. Otherwise no group is opened, and
                // ltpnts is still null when Add is called.
                if (strname != node.LineName)
                {
                    if (strname != null)
                    {
                        PowerLine pline = new PowerLine(ltnode.ToArray(), strname, ltpnts);
                        list.Add(pline);
                    }
                    strname = node.LineName;
                    ltpnts = new GSOPoint3ds();
                    ltnode = new List<PowerNode>();
                }
                // Points and nodes are appended together, so the i-th point is the position of the
                // i-th tower in the same line.
                ltpnts.Add(node.TowerPoint);
                ltnode.Add(node);
            }
            // Closes the last run. With an empty nodes array the loop never runs, and this adds
            // one line with no towers, a null name and null points.
            list.Add(new PowerLine(ltnode.ToArray(), strname, ltpnts));
            lines = list.ToArray();
        }
        public PowerLine[] Lines
        {
            get { return lines; }
        }
    }
}
