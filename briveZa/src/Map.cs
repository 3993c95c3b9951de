/*
 * Stores a grid of width by height cells, each holding depth values, in one flat array laid out
 * row by row. Every coordinate overload of GetData and SetData works out a cell's base index, adds
 * an optional layer offset d, and then reads or writes that same array. ReplaceSectionData holds a
 * start point and an end point.
 */
using System.Drawing;

namespace briveZa
{
    public class Map<T>
    {
        public Map(int width, int height, int depth)
        {
            this.m_width = width;
            this.m_height = height;
            this.m_depth = depth;
            // If any dimension is zero the array is empty, so every read or write throws.
            m_data = new T[width * height * depth];
        }

        public int Coord2Index(iUtility.Coordinates coords)
        {
            // For example, with width 4 and depth 3, the cell (1, 2) gives (1 + 8) * 3 = 27, so
            // its layers are at indices 27 to 29.
            return (coords.x + coords.y * m_width) * m_depth;
        }
        public int Coord2Index(int x, int y)
        {
            return (x + y * m_width) * m_depth;
        }

        public T GetData(int index)
        {
            return m_data[index];
        }
        public T GetData(iUtility.Coordinates coords)
        {
            return GetData(Coord2Index(coords));
        }
        public T GetData(iUtility.Coordinates coords, int d)
        {
            // Adding d picks layer d of the cell, and d equal to depth reaches the next cell's
            // first layer.
            return GetData(Coord2Index(coords) + d);
        }
        public T GetData(int x, int y)
        {
            return GetData(Coord2Index(x, y));
        }
        public T GetData(int x, int y, int d)
        {
            return GetData(Coord2Index(x, y) + d);
        }

        public void SetData(int index, T value)
        {
            m_data[index] = value;
        }
        public void SetData(iUtility.Coordinates coords, T value)
        {
            SetData(Coord2Index(coords), value);
        }
        public void SetData(iUtility.Coordinates coords, int d, T value)
        {
            SetData(Coord2Index(coords) + d, value);
        }
        public void SetData(int x, int y, T value)
        {
            SetData(Coord2Index(x, y), value);
        }
        public void SetData(int x, int y, int d, T value)
        {
            SetData(Coord2Index(x, y) + d, value);
        }

        public int m_width;
        public int m_height;
        public int m_depth;
        public T[] m_data;
    }

    public class ReplaceSectionData
    {
        public ReplaceSectionData()
        {
        }

        public Point m_ptStart;
        public Point m_ptEnd;
    }
}
