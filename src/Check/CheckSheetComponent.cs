/*
 * Reads a component table in which each row gives a frame-area ID, a sequence (position) number
 * and a frame ID, then checks each area's positions against the window type definition. Check
 * groups rows by area ID and, for each group, builds fresh expected positions from
 * WindowTypeFrameDef with GetSequenceCheckList. CheckSequence counts hits on those positions as
 * rows are scanned, and CheckSequenceList then chooses the structure type whose positions were
 * each hit once. On success, that type is written back into every component of the group.
 * WindowTypeFrameDef must be assigned before Check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObriTix.Common;
using static ObriTix.Common.Constants;
using ObriTix.Properties;
using ObriTix.Setting;

namespace ObriTix.Check
{
    public class CheckSheetComponent : CheckSheet
    {
        /// <summary>
        /// StructType stays None until Check finds a matching structure for this component's area.
        /// </summary>
        public class Component
        {
            public string FrameAreaID { get; set; } = string.Empty;
            public string Sequence { get; set; } = string.Empty;
            public string FrameID { get; set; } = string.Empty;
            public StructTypes StructType { get; set;} = StructTypes.None;
        }
        public List<Component> ComponentList { get; set; } = new List<Component>();
        public CheckSheetComponent(string defSheetName, ExcelSheet excelSheet, ResultInfo resultInfo) : base(defSheetName, excelSheet, resultInfo) { SetActiveSheet(defSheetName); }

        public override bool Read(FrameDataStructure frameDataStructure)
        {
            bool rc = true;

            int row = frameDataStructure.GetInt("component.start.row");
            int colArea = frameDataStructure.GetInt("component.frameProductId.col");
            int colSequence = frameDataStructure.GetInt("component.index.col");
            int colFrameID = frameDataStructure.GetInt("component.frameId.col");
            int r = row;
            // Holds the last non-blank area ID, so rows continuing a block may leave the ID cell
            // empty.
            string areaIdBuf = string.Empty;
            this.ComponentList.Clear();
            while (true)
            {
                string areaId = this.GetCellValue(r, colArea);
                string sequence = this.GetCellValue(r, colSequence);
                string frameId = this.GetCellValue(r, colFrameID);
                // The table ends at the first row where all three cells are blank; a row with any
                // one value is still read.
                if (string.IsNullOrWhiteSpace(areaId) &&
                    string.IsNullOrWhiteSpace(sequence) &&
                    string.IsNullOrWhiteSpace(frameId))
                {
                    break;
                }

                Component component = new Component();
                // A blank ID inherits the previous row's ID; if the very first row is blank, the
                // ID stays empty.
                if (string.IsNullOrWhiteSpace(areaId))
                {
                    component.FrameAreaID = areaIdBuf;
                }
                else
                {
                    component.FrameAreaID = areaId;
                    areaIdBuf = areaId;
                }
                component.Sequence = sequence;
                component.FrameID = frameId;

                this.ComponentList.Add(component);

                r++;
            }

            return rc;
        }

        public override bool Check()
        {
            bool rc = true;

            string buf = string.Empty;

            if (this.ComponentList.Count <= 0)
            {
                this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.NoInput, Resources.ERROR_NO_DATA, "構成タイプ");
                rc = false;
                return rc;
            }

            // 構成タイプ単位でチェック
            var lookup = this.ComponentList.ToLookup(n => n.FrameAreaID);
            foreach (IGrouping<string, Component> group in lookup)
            {
                // A new list is built for each group because CheckSequence increments the Count
                // values inside it.
                List<SequenceCheck> sequenceCheckList = this.GetSequenceCheckList();

                // flgSequence limits each group to one serial error and, once cleared, skips the
                // structure match below.
                bool flgSequence = true;
                foreach (Component component in group)
                {
                    // 断面位置
                    buf = "断面位置";
                    if (ValueCheck.IsDigit(component.Sequence) == false)
                    {
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.IsDigit, Resources.ERROR_ISDIGIT, buf);
                        rc = false;
                        flgSequence = false;
                    }
                    else if (this.CheckSequence(sequenceCheckList, int.Parse(component.Sequence)) == false)
                    {
                        if (flgSequence == true)
                        {
                            buf = string.Format("構成タイプ[{0}]の断面位置", group.Key);
                            this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Serial, Resources.ERROR_SERIAL, buf);
                            rc = false;
                            flgSequence = false;
                        }
                    }

                    // 断面タイプ
                    if (string.IsNullOrEmpty(component.FrameID) == true)
                    {
                        buf = string.Format("構成タイプ[{0}]の断面タイプ", group.Key);
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.NoInput, Resources.ERROR_NO_INPUT, buf);
                        rc = false;
                    }
                }

                // 断面位置がA、Bパターンのどちらかになるか、専用窓種の場合は、数が合っているか
                if (flgSequence == true)
                {
                    StructTypes structType = this.CheckSequenceList(sequenceCheckList);

                    if (structType == StructTypes.None)
                    {
                        buf = string.Format("構成タイプ[{0}]の断面位置", group.Key);
                        this.ResultInfo.AddError(ErrorTypes.Error, this.DefSheetName, CheckItems.Serial, Resources.ERROR_SERIAL, buf);
                        rc = false;
                    }
                    else
                    {
                        // Only after a successful match is the chosen type written back to the
                        // components.
                        foreach (Component component in group)
                        {
                            component.StructType = structType;
                        }
                    }
                }
            }

            return rc;
        }
        /// <summary>
        /// One expected position for a structure type; Count records how many rows in the current
        /// group used it.
        /// </summary>
        private class SequenceCheck
        {
            public int Sequence { get; set; }
            public int Count { get; set; }

            public StructTypes StructType { get; set; } = StructTypes.None;
        }

        private List<SequenceCheck> GetSequenceCheckList()
        {
            List<SequenceCheck> sequenceCheckList = new List<SequenceCheck>();
            // If either Wh list exists, only the Wh1 and Wh2 positions are expected; otherwise the
            // positions are 1 to SequenceNum as Normal, and none at all when SequenceNum is 0 or
            // less.
            if (this.WindowTypeFrameDef.TypeWh1Structure.Count > 0 || this.WindowTypeFrameDef.TypeWh2Structure.Count > 0)
            {
                foreach (int sequence in this.WindowTypeFrameDef.TypeWh1Structure)
                {
                    sequenceCheckList.Add(new SequenceCheck { StructType = StructTypes.Wh1, Sequence = sequence });
                }
                foreach (int sequence in this.WindowTypeFrameDef.TypeWh2Structure)
                {
                    sequenceCheckList.Add(new SequenceCheck { StructType = StructTypes.Wh2, Sequence = sequence });
                }
            }
            else
            {
                for (int sequence = 1; sequence <= this.WindowTypeFrameDef.SequenceNum; sequence++)
                {
                    sequenceCheckList.Add(new SequenceCheck { StructType = StructTypes.Normal, Sequence = sequence });
                }
            }
            return sequenceCheckList;
        }

        /// <summary>
        /// Increments every entry that has this position, which can be one in Wh1 and one in Wh2.
        /// It returns true only if some entry matched and none of the matches has now been used
        /// more than once. Example: with Normal positions 1 to 3, rows 1, 2, 2 fail on the second
        /// 2, and a row of 4 fails because nothing matches.
        /// </summary>
        private bool CheckSequence(List<SequenceCheck> sequenceCheckList, int sequence)
        {
            bool has = false;
            bool duplicate = false;
            foreach (SequenceCheck sequenceCheck in sequenceCheckList)
            {
                if (sequenceCheck.Sequence == sequence)
                {
                    has = true;
                    sequenceCheck.Count += 1;
                    if (sequenceCheck.Count > 1)
                    {
                        duplicate = true;
                    }
                }
            }
            return has && duplicate == false ? true : false;
        }

        /// <summary>
        /// Picks the first structure type, in order of first appearance, whose every position was
        /// hit exactly once; with no such type, the result is None.
        /// </summary>
        private StructTypes CheckSequenceList(List<SequenceCheck> sequenceCheckList)
        {
            StructTypes rc = StructTypes.None;
            var lookup = sequenceCheckList.ToLookup(n => n.StructType);
            foreach (IGrouping<StructTypes, SequenceCheck> group in lookup)
            {
                if (group.Count() == group.Count(n => n.Count == 1))
                {
                    rc = group.Key;
                    break;
                }
            }

            // When both Wh types exist, any position hit once outside the chosen type voids the
            // match. Example: with Wh1 {1,2} and Wh2 {3,4}, rows 1, 2 give Wh1, but rows 1, 2, 3
            // count 3 against 2 and return None.
            if (lookup.Count > 1 && rc != StructTypes.None)
            {
                int countAll = sequenceCheckList.Where(n => n.Count == 1).Select(n => n.Sequence).Distinct().Count();
                int countStruct = sequenceCheckList.Where(n => n.Count == 1 && n.StructType == rc).Select(n => n.Sequence).Distinct().Count();
                if (countAll != countStruct)
                {
                    rc = StructTypes.None;
                }
            }


            return rc;
        }
    }
}
