/*
 * Holds one frame as an int grid indexed [x, y], with a maximum that sets where the increment
 * methods wrap back to 0. Cells can be read or written with bounds checks, filled, copied from
 * another frame, shifted cyclically by one cell, or mirrored. Frames can also be turned into text:
 * a digit grid, CSV rows for LEDMatrix.SaveCSV, or hex byte lists. For the hex lists, eight cells
 * are each multiplied by a power-of-two weight and summed into one byte. Horizontal encoders walk
 * rows and vertical ones walk columns, and the second variant of each reverses the bit weights.
 */
namespace LEDEdit
{
    class Matrix1
    {
        private int MaxNum;
        private int SizeX;
        private int SizeY;
        /// <summary>
        /// The first index is the column (x) and the second the row (y).
        /// </summary>
        private int[,] Data;

        public Matrix1()
        {
            SizeX = 8;
            SizeY = 8;
            MaxNum = 1;
            Data = new int[SizeX, SizeY];
        }

        /// <summary>
        /// The array itself is kept, not copied, and the sizes are taken as given rather than read
        /// from dat.
        /// </summary>
        public Matrix1(int sx, int sy, int num, int[,] dat)
        {
            SizeX = sx;
            SizeY = sy;
            MaxNum = num;
            Data = dat;
        }

        public int GetSizeX()
        {
            return SizeX;
        }

        public int GetSizeY()
        {
            return SizeY;
        }

        public Matrix1(int x, int y, int max)
        {
            SizeX = x;
            SizeY = y;
            MaxNum = max;
            Data = new int[x, y];
        }

        /// <summary>
        /// Ignores idx and returns the live array, so writes through it change this frame.
        /// </summary>
        public int[,] GetMatrix(int idx)
        {
            return Data;
        }

        /// <summary>
        /// Returns -1 for any position outside the grid; Copy reads through this.
        /// </summary>
        public int GetXY(int x, int y)
        {
            if (x < 0 || x >= SizeX)
            {
                return -1;
            }
            if (y < 0 || y >= SizeY)
            {
                return -1;
            }
            return Data[x, y];
        }

        public bool SetXY(int x, int y, int num)
        {
            if (x < 0 || x >= SizeX)
            {
                return false;
            }
            if (y < 0 || y >= SizeY)
            {
                return false;
            }
            Data[x, y] = num;
            return true;
        }

        /// <summary>
        /// Cycles a cell through 0..MaxNum: with MaxNum 1 it goes 0, 1, 0. Any value at or above
        /// MaxNum resets to 0.
        /// </summary>
        public bool PlusXY(int x, int y)
        {
            if (x < 0 || x >= SizeX)
            {
                return false;
            }
            if (y < 0 || y >= SizeY)
            {
                return false;
            }
            if (Data[x, y] >= MaxNum)
            {
                Data[x, y] = 0;
            }
            else
            {
                Data[x, y]++;
            }

            return true;
        }

        public bool Fill(int num)
        {
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    Data[x, y] = num;
                }
            }

            return true;
        }

        public bool Clear()
        {
            return Fill(0);
        }

        /// <summary>
        /// Loops over this frame's size, so a smaller source fills the excess with -1 and extra
        /// source cells are ignored.
        /// </summary>
        public bool Copy(Matrix1  src)
        {
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    Data[x, y] = src.GetXY(x, y);
                }
            }

            return true;
        }

        /// <summary>
        /// Saves row 0, moves every other row up one and puts the saved row at the bottom; rows A,
        /// B, C become B, C, A.
        /// </summary>
        public void RotateUp()
        {
            int[] Temp = new int[SizeX ];
            for (int x = 0; x < SizeX; x++)
            {
                Temp[x] = Data[x, 0];
            }
            for (int y = 1; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {                    
                    Data[x, y-1] = Data[x, y];
                }
            }
            for (int x = 0; x < SizeX; x++)
            {
                Data[x, SizeY-1] = Temp[x];
            }
        }

        public void RotateDown()
        {
            int[] Temp = new  int [SizeX ];
            for (int x = 0; x < SizeX; x++)
            {
                Temp[x] = Data[x, SizeY - 1];
            }
            // Runs from the bottom upward so each row is moved down before the row above
            // overwrites it.
            for (int y = SizeY-2; y >= 0; y--)
            {
                for (int x = 0; x < SizeX; x++)
                {                    
                    Data[x, y+1] = Data[x, y];
                }
            }
            for (int x = 0; x < SizeX; x++)
            {
                Data[x, 0] = Temp[x];
            }
        }

        /// <summary>
        /// Same as RotateUp along x: column 0 is saved and reappears as the last column.
        /// </summary>
        public void RotateLeft()
        {
            int[] Temp = new int[SizeY];
            for (int y = 0; y < SizeY; y++)
            {
                Temp[y] = Data[0, y];
            }
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 1; x < SizeX; x++)
                {
                    Data[x - 1, y] = Data[x, y];
                }
            }
            for (int y = 0; y < SizeY; y++)
            {
                Data[SizeX - 1, y] = Temp[y];
            }
        }

        public void RotateRight()
        {
            int[] Temp = new int[SizeY];
            for (int y = 0; y < SizeY; y++)
            {
                Temp[y] = Data[SizeX-1, y];
            }
            for (int y = 0; y < SizeY; y++)
            {
                // Descends so each column is shifted right before its left neighbour overwrites
                // it.
                for (int x = SizeX-2; x >= 0; x-- )
                {
                    Data[x+1, y] = Data[x, y];
                }
            }
            for (int y = 0; y < SizeY; y++)
            {
                Data[0, y] = Temp[y];
            }
        }

        /// <summary>
        /// Writes into a new array so no read sees an already mirrored cell. Data then points to
        /// that array, so an array from GetMatrix or the constructor stops tracking this frame.
        /// </summary>
        public void ReverseH()
        {            
            int[,] Temp = new int[SizeX, SizeY];
            
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    Temp[SizeX - x - 1, y] = Data[x, y];
                }
            }
            Data = Temp;

        }

        /// <summary>
        /// Same approach as ReverseH, mirroring rows top to bottom.
        /// </summary>
        public void ReverseV()
        {
            int[,] Temp = new int[SizeX, SizeY];

            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    Temp[x, SizeY - y - 1] = Data[x, y];
                }
            }
            Data = Temp;
        }

        /// <summary>
        /// Increments then resets anything above MaxNum to 0, the same 0..MaxNum cycle as PlusXY
        /// applied to every cell.
        /// </summary>
        public void AllPlus()
        {
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    Data[x, y]++;
                    if(Data[x,y] > MaxNum)
                    {
                        Data[x,y] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// One line per row, digits joined with no separator and each row ending in "\n";
        /// multi-digit values therefore run together.
        /// </summary>
        public string ToString(string SplitString)
        {
            string ret = "";
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    ret += Data[x, y].ToString();
                }
                ret += "\n";
            }
            return ret;
        }

        /// <summary>
        /// Writes each row to sw as it is built, with "\r\n" line ends that LoadCSV reads back with
        /// ReadLine. ret is cleared after each row, so the returned string is empty.
        /// </summary>
        public string ToStreamCSV(System.IO.StreamWriter sw)
        {
            string ret = "";
            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < SizeX; x++)
                {
                    ret += Data[x, y].ToString();
                    if (x != SizeX - 1)
                    {
                        ret += ",";
                    }
                    
                }
                ret += "\r\n";
                sw.Write(ret);
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Each row packs cells from left to right, with the leftmost cell weighted 128, so
        /// 1,0,0,0,0,0,0,1 gives "0x81,". Every byte gets a trailing comma.
        /// </summary>
        public string ToHexHorison()
        {
            string ret = "";
            // Seven zero cells of padding make Temp.Length / 8 equal to SizeX / 8 rounded up.
            // Width 8 gives 15 / 8 = 1 byte per row; width 10 gives 17 / 8 = 2, the second byte
            // holding cells 8 and 9.
            int[] Temp = new int[SizeX + 7];
            int res = 0xff;

            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < Temp.Length; x++)
                {
                    if (x < SizeX)
                    {
                        Temp[x] = Data[x, y];
                    }
                    else
                    {
                        Temp[x] = 0;
                    }
                }

                for (int s = 0; s < Temp.Length / 8; s++)
                {
                    res = Temp[s * 8] * 128 + Temp[s * 8 + 1] * 64 + Temp[s * 8 + 2] * 32 + Temp[s * 8 + 3] * 16 + Temp[s * 8 + 4] * 8 + Temp[s * 8 + 5] * 4 + Temp[s * 8 + 6] * 2 + Temp[s * 8 + 7];
                    ret = ret + "0x" + res.ToString( "x2") + ",";
                }                
           }
            return ret;
        }
        /// <summary>
        /// Same packing as ToHexHorison but the leftmost cell has weight 1, so 1,1,0,0,0,0,0,0
        /// gives "0x03,".
        /// </summary>
        public string ToHexHorison2()
        {
            string ret = "";
            int[] Temp = new int[SizeX + 7];
            int res = 0xff;

            for (int y = 0; y < SizeY; y++)
            {
                for (int x = 0; x < Temp.Length; x++)
                {
                    if (x < SizeX)
                    {
                        Temp[x] = Data[x, y];
                    }
                    else
                    {
                        Temp[x] = 0;
                    }
                }

                for (int s = 0; s < Temp.Length / 8; s++)
                {
                    res = Temp[s * 8] + Temp[s * 8 + 1] * 2 + Temp[s * 8 + 2] * 4 + Temp[s * 8 + 3] * 8 + Temp[s * 8 + 4] * 16 + Temp[s * 8 + 5] * 32 + Temp[s * 8 + 6] * 64 + Temp[s * 8 + 7] * 128;
                    ret = ret + "0x" + res.ToString("x2") + ",";
                }
            }
            return ret;
        }


        /// <summary>
        /// Packs each column with rows reversed: y is stored at Temp[SizeY-1-y], so the bottom row
        /// gets weight 128. With height 10 the first byte holds rows 9 down to 2, and the second
        /// holds rows 1 and 0 followed by padding.
        /// </summary>
        public string ToHexVertical()
        {
            string ret = "";
            int[] Temp = new int[SizeY + 7];
            int res = 0xff;

            for (int x = 0; x < SizeX; x++)
            {
                for (int y = 0; y < Temp.Length; y++)
                {
                    if (y < SizeY)
                    {
                        Temp[SizeY - 1 - y] = Data[x, y];
                    }
                    else
                    {
                        Temp[y] = 0;
                    }
                }
                for (int s = 0; s < Temp.Length / 8; s++)
                {
                    res = Temp[s * 8] * 128 + Temp[s * 8 + 1] * 64 + Temp[s * 8 + 2] * 32 + Temp[s * 8 + 3] * 16 + Temp[s * 8 + 4] * 8 + Temp[s * 8 + 5] * 4 + Temp[s * 8 + 6] * 2 + Temp[s * 8 + 7];
                    ret = ret + "0x" + res.ToString("x2") + ",";
                }
            }
            return ret;
        }

        /// <summary>
        /// Same reversed column order as ToHexVertical but Temp[0] gets weight 1, so for height 8
        /// the top row has weight 128 and the bottom row 1.
        /// </summary>
        public string ToHexVertical2()
        {
            string ret = "";
            int[] Temp = new int[SizeY + 7];
            int res = 0xff;

            for (int x = 0; x < SizeX; x++)
            {
                for (int y = 0; y < Temp.Length; y++)
                {
                    if (y < SizeY)
                    {
                        Temp[SizeY - 1 - y] = Data[x, y];
                    }
                    else
                    {
                        Temp[y] = 0;
                    }
                }
                for (int s = 0; s < Temp.Length / 8; s++)
                {
                    res = Temp[s * 8] + Temp[s * 8 + 1] * 2 + Temp[s * 8 + 2] * 4 + Temp[s * 8 + 3] * 8 + Temp[s * 8 + 4] * 16 + Temp[s * 8 + 5] * 32 + Temp[s * 8 + 6] * 64 + Temp[s * 8 + 7] * 128;
                    ret = ret + "0x" + res.ToString("x2") + ",";
                }
            }
            return ret;
        }

    }
}
