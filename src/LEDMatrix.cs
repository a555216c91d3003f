/*
 * Keeps an ordered list of Matrix1 frames together with one shared width, height, cell maximum and
 * color. Callers add, insert, remove, replace, copy out or encode frames by zero-based index.
 * IndexCheck guards the indexed methods, and a bad index makes them return false, null or "err",
 * or do nothing. Insert alone also accepts one past the end. SaveCSV and LoadCSV use the same
 * layout: a header line of count, width, height, max and color, then for each frame an index line
 * and one comma-separated line per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LEDEdit
{
    class LEDMatrix
    {
        /// <summary>
        /// Passed to each new Matrix1 as its cell maximum and written as the fourth header field.
        /// </summary>
        public int MaxNum;        
        public bool Type;
        public int SizeX;
        public int SizeY;
        private List<Matrix1> Data;
        /// <summary>
        /// Written to the CSV header as a decimal integer, so the default 0xFF0000 appears as
        /// 16711680.
        /// </summary>
        public int Color;

        /// <summary>
        /// Starts with one frame from Matrix1's default constructor, which matches the 8x8 size and
        /// maximum of 1 set here.
        /// </summary>
        public LEDMatrix()
        {
            SizeX = 8;
            SizeY = 8;
            Type = false;
            MaxNum = 1;
            Color = 0xFF0000;
            Data = new List<Matrix1>();
            Data.Add(new Matrix1());
        }

        public LEDMatrix(int sx,int sy, bool type, int maxmun, int col)
        {
            SizeX = sx;
            SizeY = sy;
            Type = type;
            MaxNum = maxmun;
            Color = col;
            Data = new List<Matrix1>();
            Data.Add(new Matrix1(sx, sy, MaxNum));
        }

        /// <summary>
        /// This is the frame count, not the highest index; the last valid index is one less.
        /// </summary>
        public int GetMaxPattern()
        {
            return Data.Count;
        }

        private bool IndexCheck(int idx)
        {
            if (idx < 0)
            {
                return false;
            }

            if (idx >= Data.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Overwrites the shared size and maximum with the new frame's values, so the next saved
        /// CSV header describes this frame. The frame returned is the stored one, so changes made
        /// through it change the list.
        /// </summary>
        public Matrix1 Add(int sx, int sy, int num)
        {
            SizeX = sx;
            SizeY = sy;
            MaxNum = num;
            Data.Add(new Matrix1(sx, sy, num));
            return Data[Data.Count - 1];
        }

        /// <summary>
        /// After this the list is empty and every indexed method fails until Add or Insert puts a
        /// frame back.
        /// </summary>
        public bool Clear()
        {
            Data.Clear();
            return true;
        }

        public bool Remove(int idx)
        {
            if (IndexCheck(idx) == false)
            {
                return false;
            }
            Data.RemoveAt(idx);
            return true;
        }

        /// <summary>
        /// An index equal to Count appends. With 3 frames, 3 goes to the end and 4 returns false.
        /// The given frame is stored as is, not copied.
        /// </summary>
        public bool Insert(int idx, Matrix1 dat)
        {
            if (idx != Data.Count && IndexCheck(idx) == false)
            {
                return false;
            }
            Data.Insert(idx, dat);
            return true;
        }

        /// <summary>
        /// Copies cell values into the existing frame over that frame's own size; cells outside
        /// dat's bounds come back as -1 from GetXY.
        /// </summary>
        public bool Replace(int idx, Matrix1 dat)
        {
            if (IndexCheck(idx) == false)
            {
                return false;
            }
            Data[idx].Copy(dat);
            return true;
        }

        public Matrix1 GetMatrix(int idx)
        {
            if (IndexCheck(idx) == false)
            {
                return null;
            }
            return Data[idx];
        }

        /// <summary>
        /// On a bad index dest is left unchanged.
        /// </summary>
        public void GetPattern(int idx, Matrix1 dest)
        {
            if (IndexCheck(idx) == false)
            {
                return;
            }
            dest.Copy(Data[idx]);
        }

        /// <summary>
        /// With two 8x8 frames, max 1 and the default color, the header is "2,8,8,1,16711680", then
        /// "0", eight rows, "1", eight rows.
        /// </summary>
        public void SaveCSV(string FilePath)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(FilePath);
            sw.Write(Data.Count.ToString() + "," + SizeX.ToString() + "," + SizeY.ToString() + "," + MaxNum.ToString() + "," + Color.ToString() + "\r\n");
            for (int i = 0; i < Data.Count; i++)
            {
                sw.WriteLine(i.ToString() );
                Data[i].ToStreamCSV(sw);
            }

            sw.Close();
        }

        /// <summary>
        /// Frames are replaced only after the whole header has parsed. Each frame is built with the
        /// header's size, and a bad number makes int.Parse throw.
        /// </summary>
        public void LoadCSV(string FilePath)
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(FilePath);
            string rdat = sr.ReadLine();
            string[] SplitData = rdat.Split(',');
            int PatternNum = int.Parse(SplitData[0]);
            this.SizeX = int.Parse(SplitData[1]);
            this.SizeY = int.Parse(SplitData[2]);
            this.MaxNum = int.Parse(SplitData[3]);
            this.Color = int.Parse(SplitData[4]);
            Data.Clear();
            for (int p = 0; p < PatternNum; p++)
            {
                int[,] temp = new int[SizeX, SizeY];
                // Skips the frame's index line that SaveCSV writes before its rows.
                rdat = sr.ReadLine();
                for (int y = 0; y < SizeY; y++)
                {
                    rdat = sr.ReadLine();
                    SplitData = rdat.Split(',');
                    for (int x = 0; x < SizeX; x++)
                    {
                        temp[x, y] = int.Parse(SplitData[x]);
                    }
                }
                Data.Add(new Matrix1(SizeX, SizeY, MaxNum, temp));
            }
            sr.Close();
        }

        public string ToHexH(int idx)
        {
            if (IndexCheck( idx) == false)
            {
                return "err";
            }

            return Data[idx].ToHexHorison();

        }
        public string ToHexV(int idx)
        {
            if (IndexCheck(idx) == false)
            {
                return "err";
            }

            // Joins both vertical encodings of the same frame, weight-128-first then
            // weight-1-first, into one string.
            return Data[idx].ToHexVertical() + Data[idx].ToHexVertical2();

        }

    }
}
