/*
 * Wraps a ushort as a 16-bit field set. Implicit conversions move between the raw number and the
 * struct. ApplyMask and HasRank test bits against a mask, and the two-argument indexer reads or
 * writes the inclusive bit range start..end as a small unsigned number. The Data setter is
 * private, so a value changes only through conversion or the range indexer.
 */
using System;

namespace ValdaLor.Controls
{
    /// <summary>
    /// 存储以布尔值方式使用的16个小整数值和对布尔值编码与解码的 16 位（2 字节）整数值。
    /// </summary>
    public struct BitVector16
    {
        /// <summary>
        /// 16 位整数值
        /// </summary>
        private ushort data;

        /// <summary>
        /// 隐式将 BitVector16 对象转换为整数
        /// </summary>
        /// <param name="bt">BitVector16 对象值</param>
        /// <returns>整数值</returns>
        public static implicit operator ushort(BitVector16 bt)
        {
            return bt.Data;
        }

        /// <summary>
        /// 隐形将整数转换为 BitVector16 类型值
        /// </summary>
        /// <param name="bt">整数值</param>
        /// <returns>BitVector16 值</returns>
        public static implicit operator BitVector16(ushort bt)
        {
            BitVector16 btv = new BitVector16();
            btv.Data = bt;
            return btv;
        }

        /// <summary>
        /// 获取 16 位整数值
        /// </summary>
        public ushort Data
        {
            get { return this.data; }
            private set { this.data = value; }
        }

        /// <summary>
        /// 获取使用指定的掩码过滤整数中的位后的结果。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>筛选后的无符号整数结果</returns>
        public ushort ApplyMask(ushort mask)
        {
            return (ushort)(this.Data & mask);
        }

        /// <summary>
        /// 获取指定的掩码中是否有位在整数中被设置。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>如果掩码中有位在整数中被设置，则为 true，否则为 false。</returns>
        public bool HasRank(ushort mask)
        {
            // True when at least one mask bit is set in Data; a zero mask always gives false.
            return (this.Data & mask) > 0;
        }

        /// <summary>
        /// 获取或设置指定范围的值
        /// </summary>
        /// <param name="start">范围中的起始位</param>
        /// <param name="end">范围中的结束位</param>
        /// <returns>起始位到结束位范围中裁切后的值</returns>
        public ushort this[int start, int end]
        {
            get
            {
                // Both bounds must lie in 0..15 with start not after end, otherwise
                // ArgumentException.
                if (start > end || start > 15 || start < 0 || end > 15 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // Shifts the range down to bit 0, then keeps its end - start + 1 low bits.
                    // Example: Data 0xB4, start 2, end 4: 0xB4 >> 2 = 0x2D, the mask 0xFFFF >> 13
                    // = 7, and the result is 5.
                    ushort resultMask = (ushort)((ushort)(this.Data >> start) & (ushort)(0xFFFF >> (0x0F - end + start)));
                    return resultMask;
                }
            }
            set
            {
                if (start > end || start > 15 || start < 0 || end > 15 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // A value wider than end - start + 1 bits throws InvalidOperationException
                    // instead of spilling into neighbouring bits.
                    if (value > (ushort)(0xFFFF >> (0x0F - end + start)))
                    {
                        throw new InvalidOperationException();
                    }

                    // Keeps the bits above end and below start, clears the range, then ORs in the
                    // shifted value. The int arithmetic makes 0xFFFF >> 16 equal 0 when start is
                    // 0. Example: Data 0xB4, start 2, end 4, value 2: 0xB4 & 0xFFE3 = 0xA0, OR 8
                    // gives 0xA8.
                    this.Data = (ushort)(this.Data & ((0xFFFF << (end + 1)) | (ushort)(0xFFFF >> (0x10 - start))) | value << start);
                }
            }
        }
    }
}
