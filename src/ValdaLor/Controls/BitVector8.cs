/*
 * Wraps a byte as an 8-bit field set. Implicit conversions move between the raw number and the
 * struct. ApplyMask and HasRank test bits against a mask, and the two-argument indexer reads or
 * writes the inclusive bit range start..end as a small unsigned number. The Data setter is
 * private, so a value changes only through conversion or the range indexer.
 */
using System;

namespace ValdaLor.Controls
{
    /// <summary>
    /// 存储以布尔值方式使用的八个小整数值和对布尔值编码与解码的 8 位（1 字节）整数值。
    /// </summary>
    public struct BitVector8
    {
        /// <summary>
        /// 8 位整数值
        /// </summary>
        private byte data;

        /// <summary>
        /// 隐式将 BitVector8 对象转换为整数
        /// </summary>
        /// <param name="bt">BitVector8 对象值</param>
        /// <returns>整数值</returns>
        public static implicit operator byte(BitVector8 bt)
        {
            return bt.Data;
        }

        /// <summary>
        /// 隐形将整数转换为 BitVector8 类型值
        /// </summary>
        /// <param name="bt">整数值</param>
        /// <returns>BitVector8 值</returns>
        public static implicit operator BitVector8(byte bt)
        {
            BitVector8 btv = new BitVector8();
            btv.Data = bt;
            return btv;
        }

        /// <summary>
        /// 获取 8 位整数值
        /// </summary>
        public byte Data
        {
            get { return this.data; }
            private set { this.data = value; }
        }

        /// <summary>
        /// 获取使用指定的掩码过滤整数中的位后的结果。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>筛选后的无符号整数结果</returns>
        public byte ApplyMask(byte mask)
        {
            return (byte)(this.Data & mask);
        }

        /// <summary>
        /// 获取指定的掩码中是否有位在整数中被设置。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>如果掩码中有位在整数中被设置，则为 true，否则为 false。</returns>
        public bool HasRank(byte mask)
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
        public byte this[int start, int end]
        {
            get
            {
                // Both bounds must lie in 0..7 with start not after end, otherwise
                // ArgumentException.
                if (start > end || start > 7 || start < 0 || end > 7 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // Shifts the range down to bit 0, then keeps end - start + 1 bits. Example:
                    // Data 0x5A, start 1, end 3: 0x5A >> 1 = 0x2D, the mask 0xFF >> 5 = 7, and the
                    // result is 5.
                    byte resultMask = (byte)((byte)(this.Data >> start) & (byte)(0xFF >> (0x07 - end + start)));
                    return resultMask;
                }
            }
            set
            {
                if (start > end || start > 7 || start < 0 || end > 7 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // A value wider than the range throws InvalidOperationException instead of
                    // spilling into other bits.
                    if (value > (byte)(0xFF >> (0x07 - end + start)))
                    {
                        throw new InvalidOperationException();
                    }

                    // Runs in int arithmetic, so bits of 0xFF << (end + 1) above bit 7 fall away
                    // in the byte cast, and 0xFF >> 8 is 0 when start is 0. Example: Data 0x5A,
                    // start 1, end 3, value 2: 0x5A & 0xF1 = 0x50, OR 4 gives 0x54.
                    this.Data = (byte)(this.Data & ((0xFF << (end + 1)) | (byte)(0xFF >> (0x08 - start))) | value << start);
                }
            }
        }
    }
}
