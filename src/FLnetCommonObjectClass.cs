/*
 * Carries requests from a setting tool into the FL-net library, and wraps values that the library
 * exchanges as bytes. The two event-argument classes keep a request's data in readonly fields
 * fixed at construction. Their Result and Join fields start at Disable and false and stay
 * writable, so the event's handler can report its answer on the same object. FLnetObject stores
 * whatever value it is given without converting it. Its byte-based members read that value through
 * GetByteArray, and its text conversions decode those bytes with the instance's Encoding. Equality
 * and hashing of FLnetObject compare byte content, not the stored object.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// FL-net通信ライブラリが使用する共通クラス群
/// </summary>
namespace DALMEZA.FLnetCtrl
{
    /// <summary>
    /// 設定ツールからの設定要求イベントの引数クラス
    /// </summary>
    public class SetConfigParamRequestedFromSettingToolEventArgs : EventArgs
    {
        /// <summary>
        /// 設定ツールのIPアドレス（コンストラクタで初期化）
        /// </summary>
        public readonly uint SettingToolAddr;

        /// <summary>
        /// 共通エリア全体の設定値（コンストラクタで初期化）
        /// </summary>
        public readonly CommonArea Common;

        /// <summary>
        /// トークン監視時間の設定値（コンストラクタで初期化）
        /// </summary>
        public readonly int TokenWatchTime;

        /// <summary>
        /// 最小フレーム間隔の設定値（コンストラクタで初期化）
        /// </summary>
        public readonly int MinFrameInterval;

        /// <summary>
        /// ノードネームの設定値（コンストラクタで初期化）
        /// </summary>
        public readonly string NodeName;

        /// <summary>
        /// 共通エリア全体の設定値が変更になるかどうかを表すフラグ（コンストラクタで初期化）
        /// </summary>
        public readonly bool CommonFlg;

        /// <summary>
        /// ノードネームの設定値を変更するかどうかを表すフラグ（コンストラクタで初期化）
        /// </summary>
        public readonly bool NodeNameFlg;

        /// <summary>
        /// トークン監視時間の設定値を変更するかどうかを表すフラグ（コンストラクタで初期化）
        /// </summary>
        public readonly bool TokenFlg;

        /// <summary>
        /// 最小フレーム間隔の設定値を変更するかどうかを表すフラグ（コンストラクタで初期化）
        /// </summary>
        public readonly bool MinFrameFlg;

        /// <summary>
        /// この設定要求に対する処理結果を示す列挙型の初期化及び取得/設定を行うプロパティ
        /// </summary>
        public RequestedMessageResultEnum Result;

        /// <summary>
        /// もし自局が起動処理実行済みでない場合、起動処理に参加するかどうかを取得/設定するプロパティ
        /// </summary>
        public bool Join;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iSettingToolAddr">設定ツールのIPアドレスを指定</param>
        /// <param name="oCommon">共通エリア全体の設定値を指定</param>
        /// <param name="iTokenWatchTime">トークン監視時間の設定値を指定</param>
        /// <param name="iMinFrameInterval">最小フレーム間隔の設定値を指定</param>
        /// <param name="sNodeName">ノードネームの設定値を指定</param>
        /// <param name="bCommonFlg">共通エリア全体の設定値が変更になるかどうかを表すフラグを指定</param>
        /// <param name="bNodeNameFlg">ノードネームの設定値を変更するかどうかを表すフラグを指定</param>
        /// <param name="bTokenFlg">トークン監視時間の設定値を変更するかどうかを表すフラグを指定</param>
        /// <param name="bMinFrameFlg">最小フレーム間隔の設定値を変更するかどうかを表すフラグを指定</param>
        internal SetConfigParamRequestedFromSettingToolEventArgs(uint iSettingToolAddr, CommonArea oCommon, int iTokenWatchTime, int iMinFrameInterval, string sNodeName, bool bCommonFlg, bool bNodeNameFlg, bool bTokenFlg, bool bMinFrameFlg)
            : base()
        {
            // Each value and its change flag are stored independently, and nothing here ties one
            // to the other. A reader checks the matching Flg field before treating the value as a
            // change.
            this.SettingToolAddr = iSettingToolAddr;
            this.Common = oCommon;
            this.TokenWatchTime = iTokenWatchTime;
            this.MinFrameInterval = iMinFrameInterval;
            this.NodeName = sNodeName;
            this.CommonFlg = bCommonFlg;
            this.NodeNameFlg = bNodeNameFlg;
            this.TokenFlg = bTokenFlg;
            this.MinFrameFlg = bMinFrameFlg;
            // Disable and false are the answers the request carries if no handler writes to Result
            // or Join.
            this.Result = RequestedMessageResultEnum.Disable;
            this.Join = false;
        }

        /// <summary>
        /// 異なる2つのインスタンスが等しいかどうかを判断します（オーバーライドメソッド）
        /// </summary>
        /// <param name="obj">比較対象オブジェクト</param>
        /// <returns>比較結果</returns>
        public override bool Equals(object obj)
        {
            // Comparing GetType rather than using 'is' means a derived-class instance is never
            // equal to a base instance, which keeps Equals symmetric.
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return false;
            SetConfigParamRequestedFromSettingToolEventArgs p = (SetConfigParamRequestedFromSettingToolEventArgs)obj;
            // Every request field and Result must match. Join is left out of the comparison, so
            // two requests that differ only in Join are equal. Any mismatch in the nested checks
            // falls through to the single false at the end.
            if (SettingToolAddr.Equals(p.SettingToolAddr) && Common.Equals(p.Common))
            {
                if (TokenWatchTime.Equals(p.TokenWatchTime))
                {
                    if (MinFrameInterval.Equals(p.MinFrameInterval) && NodeName.Equals(p.NodeName))
                    {
                        if (CommonFlg.Equals(p.CommonFlg))
                        {
                            if (NodeNameFlg.Equals(p.NodeNameFlg))
                            {
                                if (TokenFlg.Equals(p.TokenFlg))
                                {
                                    if (MinFrameFlg.Equals(p.MinFrameFlg))
                                    {
                                        return Result.Equals(p.Result);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached whenever any comparison above fails.
            return (false);
        }

        /// <summary>
        /// ハッシュコードを取得します（オーバーライドメソッド）
        /// </summary>
        /// <returns>get hash code</returns>
        public override int GetHashCode() { return SettingToolAddr.GetHashCode() ^ Result.GetHashCode(); }
    }

    /// <summary>
    /// 設定ツールからのリセット要求イベントの引数クラス
    /// </summary>
    public class ResetNodeRequestedFromSettingToolEventArgs : EventArgs
    {
        /// <summary>
        /// 設定ツールのIPアドレス（コンストラクタで初期化）
        /// </summary>
        public readonly uint SettingToolAddr;

        /// <summary>
        /// この要求に対する処理結果を示す列挙型の初期化及び取得/設定を行うプロパティ
        /// </summary>
        public RequestedMessageResultEnum Result;

        /// <summary>
        /// もし自局が起動処理実行済みでない場合、起動処理に参加するかどうかを取得/設定するプロパティ
        /// </summary>
        public bool Join;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="iSettingToolAddr">設定ツールのIPアドレスを指定</param>
        internal ResetNodeRequestedFromSettingToolEventArgs(uint iSettingToolAddr) : base()
        {
            // Follows the same pattern as the settings request: the address is fixed, while Result
            // and Join keep Disable and false until a handler sets them.
            this.SettingToolAddr = iSettingToolAddr;
            this.Result = RequestedMessageResultEnum.Disable;
            this.Join = false;
        }

        /// <summary>
        /// 異なる2つのインスタンスが等しいかどうかを判断します（オーバーライドメソッド）
        /// </summary>
        /// <param name="obj">比較対象オブジェクト</param>
        /// <returns>比較結果</returns>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return (false);
            ResetNodeRequestedFromSettingToolEventArgs p = (ResetNodeRequestedFromSettingToolEventArgs)obj;
            // Join is excluded here as well. Equality and the hash (SettingToolAddr XOR Result)
            // therefore rest on the same two fields, so equal requests always hash alike.
            return ((SettingToolAddr.Equals(p.SettingToolAddr)) && Result.Equals(p.Result));
        }

        /// <summary>
        /// ハッシュコードを取得します（オーバーライドメソッド）
        /// </summary>
        /// <returns>get hash code</returns>
        public override int GetHashCode() { return SettingToolAddr.GetHashCode() ^ Result.GetHashCode(); }
    }

    /// <summary>
    /// FLnetObjectは、FL-net通信ライブラリのパラメータやプロパティで使われます
    /// 使用方法はハンガリー表記の変数（m_o）に、
    /// ・bool、bool[]、byte、byte[]、sbyte、sbyte[]
    /// ・char、char[]、
    /// ・short、short[]、ushort、ushort[]、int、int[]、uint、uint[]、long、long[]、ulong、ulong[]
    /// ・string、string[]、StringBuilder
    /// のいずれかの暗黙キャストを行って、要求または応答プロパティに渡します。
    /// 受け取る場合は、受け取る側でnumキャスト（numは基本型）を使って値を取得します。
    /// </summary>
    public partial class FLnetObject
    {
        /// <summary>
        /// 空のバイト列を値として初期化します
        /// </summary>
        public FLnetObject() { m_oValue = new byte[0]; }

        /// <param name="oValue">値。値のObject型、Class型の実体。</param>
        public FLnetObject(object oValue) { m_oValue = oValue; }

        /// <summary>
        /// Holds the value exactly as passed in: one of the implicit-cast types, or any object
        /// through the public constructor. The constructor keeps the reference itself, not a copy.
        /// Nothing converts the value until GetByteArray is called.
        /// </summary>
        private object m_oValue;

        /// <summary>
        /// フィールドのバイト長を取得する。
        /// setを記述すると自身の被データを指定長のバイト列で初期化する。
        /// </summary>
        public int Bytes
        {
            get
            {
                // Computed on each call from GetByteArray rather than stored, so it follows any
                // later replacement of the value.
                return GetByteArray().Length;
            }
            internal set
            {
                if (value < 0)
                    new FLnetException(Const.Exception.ParamNo.FLObject.Bytes, ErrorNumberEnum.Value);
                // Replaces the stored value, whatever its type, with a zero-filled array of the
                // given length. For example, setting 4 leaves four 0x00 bytes, and the earlier
                // value is gone. The setter is internal, so only this assembly can resize an
                // object this way.
                m_oValue = new byte[value];
            }
        }

        /// <summary>
        /// Each instance starts with Encoding.Default. The char, char[] and string conversions
        /// decode with the instance's own setting, so the same bytes can yield different text on
        /// two instances.
        /// </summary>
        private Encoding m_oEncoding = Encoding.Default;
        /// <summary>
        /// コードページの設定を行います。コードページはASCIIとして使う場合も含め、原則的に本属性を用いて設定して下さい。
        /// </summary>
        public Encoding Encoding
        {
            get { return this.m_oEncoding; }
            set
            {
                if (value == null)
                    new FLnetException(Const.Exception.ParamNo.FLObject.Encoding, ErrorNumberEnum.Null);
                this.m_oEncoding = value;
            }
        }

        /// <summary>
        /// 各型から暗黙的にFLnetObjectにキャストします
        /// </summary>
        /// <param name="value">キャスト値。</param>
        /// <returns>キャストしたオブジェクト。</returns>
        public static implicit operator FLnetObject(bool value) { return new FLnetObject(value); }
        /// <summary>
        /// Every implicit operator wraps its argument unchanged through the object constructor. The
        /// choice of bytes is deferred to GetByteArray.
        /// </summary>
        public static implicit operator FLnetObject(bool[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(byte value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(byte[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(sbyte value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(sbyte[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(char value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(char[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(short value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(short[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(ushort value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(ushort[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(int value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(int[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(uint value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(uint[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(long value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(long[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(ulong value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(ulong[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(string value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(string[] value) { return new FLnetObject(value); }
        public static implicit operator FLnetObject(StringBuilder value) { return new FLnetObject(value); }

        /// <summary>
        /// Variableに対してbyte型のキャストを明示します
        /// 例：byte=(byte)obj;
        /// </summary>
        /// <param name="obj">キャスト値。</param>
        /// <returns>キャストしたオブジェクト。</returns>
        public static explicit operator byte(FLnetObject obj)
        {
            if (obj == null)
                new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
            // Byte and sbyte both read only the first byte and ignore the rest; bytes 0x12 0x34
            // give 0x12.
            byte[] bytes = obj.GetByteArray();
            // Marshal.SizeOf(typeof(byte)) is 1, so this compares the array length with zero.
            if (bytes.Length / Marshal.SizeOf(typeof(byte)) <= 0)
                new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
            return bytes[0];
        }

        /// <summary>
        /// A null object yields an empty array. The char[] and string operators likewise map null
        /// to an empty result.
        /// </summary>
        public static explicit operator byte[](FLnetObject obj)
        {
            if (obj == null)
                return new byte[0];
            return obj.GetByteArray();
        }

        public static explicit operator sbyte(FLnetObject obj)
        {
            if (obj == null)
                new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
            byte[] bytes = obj.GetByteArray();
            if (bytes.Length / Marshal.SizeOf(typeof(byte)) <= 0)
                new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
            // The cast keeps the bit pattern, so in the default unchecked context 0xFF becomes -1.
            return (sbyte)bytes[0];
        }

        public static explicit operator char(FLnetObject obj)
        {
            if (obj == null)
                new FLnetException(Const.Exception.ParamNo.FLnetObject, ErrorNumberEnum.Cast);
            byte[] bytes = obj.GetByteArray();
            // Decodes the whole array and keeps the first character; with an ASCII encoding, bytes
            // 0x41 0x42 give 'A'. Under a multi-byte encoding, that first character may come from
            // several bytes.
            return obj.Encoding.GetChars(bytes)[0];
        }

        public static explicit operator char[](FLnetObject obj)
        {
            if (obj == null)
                return new char[0];
            byte[] bytes = obj.GetByteArray();
            // Decodes with the object's own Encoding, not a fixed one, so the result depends on
            // what the Encoding property was set to.
            return obj.Encoding.GetChars(bytes);
        }

        public static explicit operator string(FLnetObject obj)
        {
            if (obj == null)
                return "";
            byte[] bytes = obj.GetByteArray();
            // Decodes every byte, trailing zeros included. With ASCII or UTF-8, a zero-filled
            // buffer from the Bytes setter becomes a string of '\0' characters.
            return obj.Encoding.GetString(bytes);
        }

        /// <summary>
        /// ハッシュコードを取得します（オーバーライドメソッド）
        /// </summary>
        /// <returns>get hash code</returns>
        public override int GetHashCode()
        {
            // Folds each byte in as nHash*31+b. For example, bytes {1,2} give 1 and then 33, and
            // an empty array gives 0. The multiplication wraps on overflow in the default
            // unchecked context. Because it reads the same bytes that Equals compares, equal
            // objects get equal hashes.
            int nHash = 0;
            foreach (byte b in this.GetByteArray())
            {
                nHash = nHash * 31 + b;
            }
            return nHash;
        }

        /// <summary>
        /// 異なる2つのインスタンスが等しいかどうかを判断します（オーバーライドメソッド）
        /// </summary>
        /// <param name="obj">比較対象オブジェクト</param>
        /// <returns>比較結果</returns>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            byte[] thisBytes = this.GetByteArray();
            FLnetObject comparisonTarget;
            // An argument that is not an FLnetObject is wrapped, so Equals(byte[]) or Equals("AB")
            // compares the bytes that value produces. The wrapper has Encoding.Default, not this
            // instance's encoding.
            if (obj is FLnetObject)
            { comparisonTarget = (FLnetObject)obj; }
            else
            { comparisonTarget = new FLnetObject(obj); }
            // Goes through the explicit byte[] operator, which calls GetByteArray on the target.
            byte[] targetBytes = (byte[])comparisonTarget;
            // Lengths must match first. The bytes are then compared in order, and the method
            // returns false at the first difference.
            if (thisBytes.Length == targetBytes.Length)
            {
                for (int i = 0; i < thisBytes.Length; i++)
                {
                    if (thisBytes[i] != targetBytes[i])
                        return false;
                }
                return true;
            }
            return false;
        }
    }
}
