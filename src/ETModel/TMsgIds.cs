/*
 * Serializable message key made of a main id, a sub id, a custom flag and a resource id, with
 * value equality over all four fields.
 */
using System;
using ETModel;

namespace ETModel
{
    [System.Serializable]
    public struct TMsgIds
    {
        public byte idMain;
        public byte idSub;
        public bool isCustomed;
        public uint idRes;

        public override string ToString()
        {
            // Prints only the two ids in hex; for example, ids 1 and 2 give "TMsgIds: 0x01--0x02".
            return "TMsgIds: 0x" + idMain.ToString("X2") + "--0x" + idSub.ToString("X2");
        }
        public TMsgIds(byte idMain, byte idSub, bool isCustomed = false, uint idRes = 0)
        {
            this.idMain = idMain;
            this.idSub = idSub;
            this.idRes = idRes;
            this.isCustomed = isCustomed;
        }

        public static bool operator ==(TMsgIds ids1, TMsgIds ids2)
        {
            return ids1.idMain == ids2.idMain
                    && ids1.idSub == ids2.idSub
                    && ids1.isCustomed == ids2.isCustomed
                    && ids1.idRes == ids2.idRes;
        }
        public static bool operator !=(TMsgIds ids1, TMsgIds ids2)
        {
            return (ids1.idMain != ids2.idMain)
                    || (ids1.idSub != ids2.idSub)
                    || (ids1.isCustomed != ids2.isCustomed)
                    || (ids1.idRes != ids2.idRes);
        }

        /// <summary>
        /// Returns false for null or for any value that is not a TMsgIds; otherwise it compares
        /// through ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is TMsgIds))
            {
                return false;
            }

            return (this == ((TMsgIds)obj));
        }

        public override int GetHashCode()
        {
            // Addition binds tighter than XOR, so the shifted ids are summed first and then XORed
            // with idRes. For example, ids 1 and 2, not custom, with idRes 0, give 0x01020000.
            return (idMain << 24) + (idSub << 16) + ((isCustomed ? 1 : 0) << 8) ^ (int)idRes;
        }
    }
}
