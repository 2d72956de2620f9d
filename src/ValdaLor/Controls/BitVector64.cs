/*
 * Wraps a ulong as a 64-bit field set. Implicit conversions move between the raw number and the
 * struct. The one-argument indexer reads or sets a single bit, ApplyMask and HasRank test bits
 * against a mask, and the two-argument indexer reads or writes the inclusive bit range start..end
 * as an unsigned number. The Data setter is private, so changes go through the indexers or
 * conversion.
 */
using System;

namespace ValdaLor.Controls
{
    /// <summary>
    /// 提供一个简单结构，该结构存储布尔值和小整数，然后再将存储的位封装在 64 位整数中。
    /// </summary>
    public struct BitVector64
    {
        /// <summary>
        /// 64 位整数值
        /// </summary>
        private ulong data;

        /// <summary>
        /// 隐式将 BitVector64 对象转换为整数
        /// </summary>
        /// <param name="bt">BitVector64 对象值</param>
        /// <returns>整数值</returns>
        public static implicit operator ulong(BitVector64 bt)
        {
            return bt.Data;
        }

        /// <summary>
        /// 隐形将整数转换为 BitVector64 类型值
        /// </summary>
        /// <param name="bt">整数值</param>
        /// <returns>BitVector64 值</returns>
        public static implicit operator BitVector64(ulong bt)
        {
            BitVector64 btv = new BitVector64();
            btv.Data = bt;
            return btv;
        }

        /// <summary>
        /// 获取 64 位整数值
        /// </summary>
        public ulong Data
        {
            get { return this.data; }
            private set { this.data = value; }
        }

        /// <summary>
        /// 获取对应于指定位的布尔值。
        /// </summary>
        /// <param name="bit">所需的位。</param>
        /// <returns>
        /// 如果指定的位指示的值是 true，则为 true，否则为 false。
        /// </returns>
        public bool this[int bit]
        {
            // The bit index is not range-checked here. C# takes 64-bit shift counts modulo 64, so
            // a bit of 64 acts like bit 0.
            get { return (this.Data & ((ulong)1 << bit)) != 0; }
            set
            {
                if (value)
                {
                    this.Data |= (ulong)(0x00 + ((long)1 << bit)); ;
                }
                else
                {
                    this.Data &= ~(ulong)(0x00 + ((long)1 << bit));
                }
            }
        }

        /// <summary>
        /// 获取使用指定的掩码过滤整数中的位后的结果。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>筛选后的无符号整数结果</returns>
        public ulong ApplyMask(ulong mask)
        {
            return this.Data & mask;
        }

        /// <summary>
        /// 验证指定的掩码中是否有位在整数中被设置。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>如果掩码中有位在整数中被设置，则为 true，否则为 false。</returns>
        public bool HasRank(ulong mask)
        {
            // True when any mask bit is set; a zero mask always gives false.
            return (this.Data & mask) != 0;
        }

        /// <summary>
        /// 获取或设置指定范围的值
        /// </summary>
        /// <param name="start">范围中的起始位</param>
        /// <param name="end">范围中的结束位</param>
        /// <returns>起始位到结束位范围中裁切后的值</returns>
        public ulong this[int start, int end]
        {
            get
            {
                // Both bounds must lie in 0..63 with start not after end, otherwise
                // ArgumentException.
                if (start > end || start > 63 || start < 0 || end > 63 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // Keeps end - start + 1 low bits after shifting; start 0 with end 63 shifts by
                    // 0 and returns the whole value. Example: Data 0xF0, start 4, end 7: 0xF0 >> 4
                    // = 0xF and the mask MaxValue >> 60 = 0xF, giving 0xF.
                    ulong resultMask = (ulong)(this.Data >> start) & (ulong.MaxValue >> (0x3F - end + start));
                    return resultMask;
                }
            }
            set
            {
                if (start > end || start > 63 || start < 0 || end > 63 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // A value wider than the range throws InvalidOperationException instead of
                    // overwriting neighbouring bits.
                    if (value > (ulong.MaxValue >> (0x3F - end + start)))
                    {
                        throw new InvalidOperationException();
                    }

                    // The end == 63 and start == 0 cases are written out because a 64-bit shift by
                    // 64 counts as a shift by 0 and would keep every bit. Example: Data 0xFF,
                    // start 4, end 7, value 3: keep mask ...FF00 | 0xF leaves 0x0F, and OR 0x30
                    // gives 0x3F.
                    this.Data = (ulong)(this.Data & ((end == 63 ? 0ul : ulong.MaxValue << (end + 1)) | (start == 0 ? 0ul : ulong.MaxValue >> (64 - start))) | value << start);
                }
            }
        }
    }
}
