using System;

namespace ValdaLor.Controls
{
    /// <summary>
    /// 存储以布尔值方式使用的 32 个小整数值和对布尔值编码与解码的 32 位（4 字节）整数值。
    /// </summary>
    public struct BitVector32
    {
        /// <summary>
        /// 32 位整数值
        /// </summary>
        private uint data;

        /// <summary>
        /// 隐式将 BitVector32 对象转换为整数
        /// </summary>
        /// <param name="bt">BitVector32 对象值</param>
        /// <returns>整数值</returns>
        public static implicit operator uint(BitVector32 bt)
        {
            return bt.Data;
        }

        /// <summary>
        /// 隐形将整数转换为 BitVector32 类型值
        /// </summary>
        /// <param name="bt">整数值</param>
        /// <returns>BitVector32 值</returns>
        public static implicit operator BitVector32(uint bt)
        {
            BitVector32 btv = new BitVector32();
            btv.Data = bt;
            return btv;
        }

        /// <summary>
        /// 获取 32 位整数值
        /// </summary>
        public uint Data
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
            // C# takes the int shift count mod 32, so bit 32 addresses bit 0. For bit 31, 1 << 31
            // is negative, but the mask still selects the top bit.
            get { return (this.Data & (1 << bit)) != 0; }
            set
            {
                if (value)
                {
                    this.Data |= (uint)(0x00 + (1 << bit)); ;
                }
                else
                {
                    this.Data &= ~(uint)(0x00 + (1 << bit));
                }
            }
        }

        /// <summary>
        /// 获取使用指定的掩码过滤整数中的位后的结果。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>筛选后的无符号整数结果</returns>
        public uint ApplyMask(uint mask)
        {
            return this.Data & mask;
        }

        /// <summary>
        /// 验证指定的掩码是否显示在 BitVector32 中。
        /// </summary>
        /// <param name="mask">掩码，也就是指示筛选位的值。</param>
        /// <returns>如果掩码中有位在整数中被设置，则为 true，否则为 false。</returns>
        public bool HasRank(uint mask)
        {
            return (this.Data & mask) != 0;
        }

        /// <summary>
        /// 获取或设置指定范围的值
        /// </summary>
        /// <param name="start">范围中的起始位</param>
        /// <param name="end">范围中的结束位</param>
        /// <returns>起始位到结束位范围中裁切后的值</returns>
        public uint this[int start, int end]
        {
            get
            {
                // Both bounds are inclusive and lie in 0–31. start == end selects a single bit.
                if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // The field width is end - start + 1. For start 4 and end 7, the mask is
                    // uint.MaxValue >> 28 = 0xF, so Data 0xABCD yields 0xC.
                    uint resultMask = (uint)(this.Data >> start) & (uint.MaxValue >> (0x1F - end + start));
                    return resultMask;
                }
            }
            set
            {
                if (start > end || start > 31 || start < 0 || end > 31 || end < 0)
                {
                    throw new ArgumentException();
                }
                else
                {
                    // A value wider than the field throws instead of being truncated. For bits
                    // 4–7, 0–15 are accepted and 16 throws.
                    if (value > (uint.MaxValue >> (0x1F - end + start)))
                    {
                        throw new InvalidOperationException();
                    }

                    // Bits above end and below start are kept, then value is ORed in. A uint shift
                    // by 32 is taken mod 32, so uint.MaxValue << 32 is not 0; that is why end 31
                    // and start 0 are special-cased. For 4–7 the kept mask is 0xFFFFFF0F.
                    this.Data = (uint)(this.Data & ((end == 31 ? 0u : uint.MaxValue << (end + 1)) | (start == 0 ? 0u : uint.MaxValue >> (32 - start))) | value << start);
                }
            }
        }
    }
}
