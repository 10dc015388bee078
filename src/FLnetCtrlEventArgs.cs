/*
 * Defines FLnetException, an ArgumentException whose message and parameter name are derived by
 * switching on a parameter number and an ErrorNumberEnum, and the EventArgs classes that FLnetCtrl
 * builds for its events. The event-argument classes expose public readonly fields filled by their
 * constructors. Those constructors are internal except for LogClearedEventArgs, so instances are
 * created inside this assembly. The setting-tool classes add writable Result and Join fields that
 * handlers set and FLnetCtrl reads back after InvokeEvent returns. Each Equals override compares
 * the exact runtime type first and then the fields its class declares.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DALMEZA.FLnetCtrl
{
/// <summary>
/// 引数の指定ミスなどに伴って発生した例外を処理するクラスです。
/// </summary>
public class FLnetException : ArgumentException
{
	/// <summary>
	/// Matched against the Const.Exception.ParamNo constants. It selects ParamName and, for
	/// ErrorNumberEnum.Value, the range text used as Message.
	/// </summary>
	internal short m_nParamNo;
	/// <summary>
	/// Selects the Message text; for Value, the text comes from the parameter number instead.
	/// </summary>
	internal ErrorNumberEnum m_nErrorNumber;

	/// <summary>
	/// The constructor throws the instance it is building, so an expression such as new
	/// FLnetException(...) never yields a reference and the code after it does not run. A catch of
	/// FLnetException, like the one in FLnetCtrl.TakeNetParam, receives this object.
	/// </summary>
	internal FLnetException( short nParamNo, ErrorNumberEnum nErrorNumber )
		: base()
	{
		m_nParamNo = nParamNo;
		m_nErrorNumber = nErrorNumber;
		// The fields are assigned before the throw, so ErrorNumber, Message and ParamName are
		// already meaningful in any handler.
		throw this;
	}

	/// <summary>
	/// 発生した例外のエラー番号を取得します。
	/// </summary>
	public ErrorNumberEnum ErrorNumber
	{
		get
		{
			return this.m_nErrorNumber;
		}
	}

	/// <summary>
	/// ヘルプ ファイルへのリンクを取得します。
	/// </summary>
	public override string HelpLink
	{
		get
		{
			// A fixed help-file name is returned for every instance, whatever was set on the base
			// class.
			return "DALMEZA.FLnetCtrl.chm";
		}
	}

	/// <summary>
	/// エラーの説明を取得します。
	/// </summary>
	public override string Message
	{
		get
		{
			// An error number without a case below produces an empty message.
			string strMsg = "";
			switch ( this.m_nErrorNumber )
			{
			  case ErrorNumberEnum.Value:			// 不正な値です。
				// The range text is chosen by parameter number; for example, a NodeNo parameter
				// yields the 0 to 254 range message.
				strMsg = this.GetInvalidValueMessage();
				break;
			  // The LinkIn and LinkOut texts ask the user to retry in the opposite link state.
			  // ToErrorNumber produces LinkIn from AlreadyLinkIn or AlreadyLinkWait and LinkOut
			  // from NotLinkIn.
			  case ErrorNumberEnum.LinkIn:			// リンク参加中に設定できません。
				strMsg = "リンク参加中に設定できません。リンク離脱中に設定してください。";
				break;
			  case ErrorNumberEnum.LinkOut:			// リンク離脱中に設定できません。
				strMsg = "リンク離脱中に設定できません。リンク参加中に設定してください。";
				break;
			  case ErrorNumberEnum.Security:		// セキュリティエラーが発生しました。
				// The text depends on the global trial flag at the moment Message is read. Outside
				// trial mode it asks the user to check the protection key's connection; in trial
				// mode it says the trial limits were exceeded.
				if ( Global.m_bTrialMode.Equals( false ) )
				{
					strMsg = "セキュリティエラーが発生しました。プロテクトキーの接続状態を確認してください。";
				}
				else
				{
					strMsg = "試用版の制限を超えています。";
				}
				break;
			  case ErrorNumberEnum.DesignMode:		// デザインモードでは設定できません。
				strMsg = "デザインモードでは設定できません。";
				break;
			  // The LocalIP text asks the user to review the LocalIP property's value.
			  case ErrorNumberEnum.LocalIP:			// LocalIPプロパティの値が正しくありません。
				strMsg = "LocalIPプロパティの値が正しくありません。LocalIPプロパティの値を見直してください。";
				break;
			  // ToErrorNumber produces System from the library's System return code.
			  case ErrorNumberEnum.System:			// システムエラーが発生しました。
				strMsg = "システムエラーが発生しました。";
				break;
			  // The Cast text says the source object was null or too small for the requested
			  // conversion.
			  case ErrorNumberEnum.Cast:			// 型変換に失敗しました。
				strMsg = "型変換に失敗しました。変換元のオブジェクトが、Nullまたは変換に必要なサイズを満たしません。";
				break;
			  case ErrorNumberEnum.Null:			// NULL(Nothing)は許可していません。
				strMsg = "null(Nothing)値を設定できません。";
				break;
			  // The same text appears for every InnerException number, including those
			  // ToErrorNumber maps from library codes.
			  case ErrorNumberEnum.InnerException:	// Control内部で例外が発生しました。
				strMsg = "Control内部で例外が発生しました。FL-net通信ライブラリ(FL_KE.dll)が存在しない可能性があります。";
				break;
			}
			return strMsg;
		}
	}

	/// <summary>
	/// エラーが発生した要素の名前を取得します。
	/// </summary>
	public override string ParamName
	{
		get
		{
			// The name is computed from the parameter number, so any name stored in the base class
			// is ignored.
			return this.GetParamString();
		}
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュ コードを返します。</returns>
	public override int GetHashCode()
	{
		// XOR of the two field hashes, matching Equals, which compares the same two fields.
		return this.m_nParamNo.GetHashCode() ^ this.m_nErrorNumber.GetHashCode();
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Two exceptions are equal when type, parameter number and error number match. Message,
		// stack trace and inner exception are not compared.
		return this.m_nParamNo.Equals(((FLnetException)obj).m_nParamNo) &&
			this.m_nErrorNumber.Equals(((FLnetException)obj).m_nErrorNumber);
	}

	private string GetParamString()
	{
		// Maps the parameter number to the Japanese display name of the property or class it
		// refers to. The groups are control properties, CommonArea, the Timeout class, LockBlock,
		// CommonTag and FLnetObject.
		switch ( this.m_nParamNo )
		{
		  case Const.Exception.ParamNo.Property.LinkState:
			return "LinkStateプロパティ";
		  case Const.Exception.ParamNo.Property.NodeNo:
			return "NodeNoプロパティ";
		  case Const.Exception.ParamNo.Property.TokenTime:
			return "TokenTimeプロパティ";
		  case Const.Exception.ParamNo.Property.MinFrameInterval:
			return "MinFrameIntervalプロパティ";
		  case Const.Exception.ParamNo.Property.LocalIP:
			return "LocalIPプロパティ";
		  case Const.Exception.ParamNo.Property.NodeName:
			return "NodeNameプロパティ";
		  case Const.Exception.ParamNo.Property.CommonSend:
			return "CommonSendプロパティ";
		  case Const.Exception.ParamNo.Property.CommonChange:
			return "CommonChangeプロパティ";
		  case Const.Exception.ParamNo.Property.Timeout:
			return "Timeoutプロパティ";
		  case Const.Exception.ParamNo.Property.Common1Tags:
			return "Common1Tagsプロパティ";
		  case Const.Exception.ParamNo.Property.Common2Tags:
			return "Common2Tagsプロパティ";
		  case Const.Exception.ParamNo.Property.AlwaysLink:
			return "AlwaysLinkプロパティ";
		  case Const.Exception.ParamNo.Property.LockBlock:
			return "LockBlockプロパティ";
		  case Const.Exception.ParamNo.Property.RunMode:
			return "RunModeプロパティ";
		  case Const.Exception.ParamNo.Property.VendorMessageSupport:
			return "VendorMessageSupportプロパティ";

		  case Const.Exception.ParamNo.CommonArea.Address1:
			return "Common.Address1プロパティ";
		  case Const.Exception.ParamNo.CommonArea.Size1:
			return "Common.Size1プロパティ";
		  case Const.Exception.ParamNo.CommonArea.Address2:
			return "Common.Address2プロパティ";
		  case Const.Exception.ParamNo.CommonArea.Size2:
			return "Common.Size2プロパティ";

		  case Const.Exception.ParamNo.TimeoutClass.LinkIn:
			return "Timeout.LinkInプロパティ";
		  case Const.Exception.ParamNo.TimeoutClass.MessageSend:
			return "Timeout.MessageSendプロパティ";
		  case Const.Exception.ParamNo.TimeoutClass.MessageReply:
			return "Timeout.MessageReplyプロパティ";

		  case Const.Exception.ParamNo.LockBlock.ByteBlock:
			return "LockBlock.ByteBlockプロパティ";
		  case Const.Exception.ParamNo.LockBlock.WordBlock:
			return "LockBlock.WordBlockプロパティ";

		  case Const.Exception.ParamNo.CommonTag.Enabled:
			return "CommonTag.Enabledプロパティ";
		  case Const.Exception.ParamNo.CommonTag.TagName:
			return "CommonTag.TagNameプロパティ";
		  case Const.Exception.ParamNo.CommonTag.Trigger:
			return "CommonTag.Triggerプロパティ";
		  // Both tag address numbers share one display name, while GetInvalidValueMessage gives
		  // them different ranges: 0 to 511 for area 1 and 0 to 8191 for area 2.
		  case Const.Exception.ParamNo.CommonTag.Address1:
		  case Const.Exception.ParamNo.CommonTag.Address2:
			return "CommonTag.Addressプロパティ";
		  case Const.Exception.ParamNo.CommonTag.Bit:
			return "CommonTag.Bitプロパティ";
		  case Const.Exception.ParamNo.CommonTag.Threshold:
			return "CommonTag.Thresholdプロパティ";
		  case Const.Exception.ParamNo.CommonTag.DelayTime:
			return "CommonTag.DelayTimeプロパティ";

		  // ParamNo.FLnetObject names the class itself, while the FLObject group names its
		  // properties.
		  case Const.Exception.ParamNo.FLnetObject:
			return "FLnetObjectクラス";
		  case Const.Exception.ParamNo.FLObject.Bytes:
			return "FLnetObject.Bytesプロパティ";
		  case Const.Exception.ParamNo.FLObject.Encoding:
			return "FLnetObject.Encodingプロパティ";
		}

		// Unlisted numbers give an empty name.
		return "";
	}

	private string GetInvalidValueMessage()
	{
		// Returns the allowed-range text for ErrorNumberEnum.Value. Several cases return an empty
		// string, which then becomes the whole Message.
		switch ( this.m_nParamNo )
		{
		  case Const.Exception.ParamNo.Property.LinkState:
			// The LinkState text states that LinkInWait cannot be set as a value.
			return "設定許容範囲外です。LinkInWaitの設定はできません。";
		  case Const.Exception.ParamNo.Property.NodeNo:
			return "設定許容範囲は、0～254です。";
		  case Const.Exception.ParamNo.Property.TokenTime:
			return "設定許容範囲は、1～255です。";
		  case Const.Exception.ParamNo.Property.MinFrameInterval:
			return "設定許容範囲は、0～50です。";
		  case Const.Exception.ParamNo.Property.CommonSend:
			// The same text serves CommonSend and CommonChange: start addresses from 0 to 511 in
			// area 1 and from 0 to 8191 in area 2.
			return "領域1の設定許容範囲は、0～511です。領域2の設定許容範囲は、0～8191です。";
		  case Const.Exception.ParamNo.Property.CommonChange:
			return "領域1の設定許容範囲は、0～511です。領域2の設定許容範囲は、0～8191です。";
		  case Const.Exception.ParamNo.Property.Common1Tags:
			return "";
		  case Const.Exception.ParamNo.Property.Common2Tags:
			return "";
		  // Case order does not matter in a switch; Timeout is placed after Common1Tags and
		  // Common2Tags but is matched the same way.
		  case Const.Exception.ParamNo.Property.Timeout:
			return "設定許容範囲は、0～600,000です。";

		  case Const.Exception.ParamNo.CommonArea.Address1:
			// Address and size must sum to at most the area length. In area 1, Address1 500 with
			// Size1 12 ends at 512 and is allowed, while Size1 13 would end at 513.
			return "設定許容範囲は、0～511です。Size1との合計が0～512の範囲を超えてはいけません。";
		  case Const.Exception.ParamNo.CommonArea.Size1:
			return "設定許容範囲は、0～512です。Address1との合計が0～512の範囲を超えてはいけません。";
		  case Const.Exception.ParamNo.CommonArea.Address2:
			// Area 2 follows the same rule with 8192 words: at Address2 8000 the largest allowed
			// Size2 is 192.
			return "設定許容範囲は、0～8191です。Size2との合計が0～8192の範囲を超えてはいけません。";
		  case Const.Exception.ParamNo.CommonArea.Size2:
			return "設定許容範囲は、0～8192です。Address2との合計が0～8192の範囲を超えてはいけません。";

		  // The three Timeout sub-properties share the 0–600,000 range of the Timeout property
		  // itself (Property.Timeout).
		  case Const.Exception.ParamNo.TimeoutClass.LinkIn:
			return "設定許容範囲は、0～600,000です。";
		  case Const.Exception.ParamNo.TimeoutClass.MessageSend:
			return "設定許容範囲は、0～600,000です。";
		  case Const.Exception.ParamNo.TimeoutClass.MessageReply:
			return "設定許容範囲は、0～600,000です。";

		  case Const.Exception.ParamNo.CommonTag.Enabled:
			return "";
		  case Const.Exception.ParamNo.CommonTag.TagName:
			return "";
		  case Const.Exception.ParamNo.CommonTag.Trigger:
			return "設定許容範囲外です。TagTriggerEnum列挙型の値を設定してください。";
		  case Const.Exception.ParamNo.CommonTag.Address1:
			return "設定許容範囲は、0～511です。";
		  case Const.Exception.ParamNo.CommonTag.Address2:
			return "設定許容範囲は、0～8191です。";
		  case Const.Exception.ParamNo.CommonTag.Bit:
			// A bit number selects one of the 16 bits of a word, hence 0 to 15.
			return "設定許容範囲は、0～15です。";
		  case Const.Exception.ParamNo.CommonTag.Threshold:
			return "";
		  case Const.Exception.ParamNo.CommonTag.DelayTime:
			return "設定許容範囲は、0～1,000です。";

		  case Const.Exception.ParamNo.FLObject.Bytes:
			// The FLnetObject byte count is rejected only when negative.
			return "指定したバイト数が負の値です。";
		  case Const.Exception.ParamNo.FLObject.Encoding:
			return "";

		}

		// Parameter numbers without range text give an empty message.
		return "";
	}
}

/// <summary>
/// LinkInDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LinkInEventArgs : EventArgs
{
	/// <summary>
	/// リンク参加したノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 引数を指定して、LinkInEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal LinkInEventArgs( byte nNodeNo )
		: base()
	{
		// From NotifyLinkIn, NodeNo is the number the library reported. For this control's own
		// node, the event comes after the tags were reset.
		this.NodeNo = nNodeNo;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when both are LinkInEventArgs with the same node number. The GetType comparison
		// means an instance of a derived type never equals a base instance.
		return this.NodeNo.Equals(((LinkInEventArgs)obj).NodeNo);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// LinkOutDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LinkOutEventArgs : EventArgs
{
	/// <summary>
	/// リンク離脱したノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 引数を指定して、LinkOutEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal LinkOutEventArgs( byte nNodeNo )
	{
		// From NotifyLinkOut, this is raised for other nodes whatever the reason, and for this
		// control's own node only for an application-requested leave.
		this.NodeNo = nNodeNo;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when the node numbers match; node 5 leaving twice gives two equal instances.
		return this.NodeNo.Equals(((LinkOutEventArgs)obj).NodeNo);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// LinkErrorDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LinkErrorEventArgs : EventArgs
{
	/// <summary>
	/// リンク障害が発生した原因を示す値を取得します。
	/// </summary>
	public readonly LinkErrorNumberEnum Number;

	/// <summary>
	/// 原因情報を取得します。
	/// </summary>
	public readonly int Param;

	/// <summary>
	/// 引数を指定して、LinkErrorEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal LinkErrorEventArgs( LinkErrorNumberEnum nNumber, int nParam )
		: base()
	{
		// In the OnLinkError calls of the notify methods, Param carries the number of the node
		// concerned, widened from byte to int.
		this.Number = nNumber;
		this.Param = nParam;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Both fields must match. Two LinkOutAndRetryLinkIn errors for node 3 are equal, while a
		// RetryLinkInFailed for node 3 is not.
		return this.Number.Equals(((LinkErrorEventArgs)obj).Number) &&
			this.Param.Equals(((LinkErrorEventArgs)obj).Param);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// CommonChangedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class CommonChangedEventArgs : EventArgs
{
	/// <summary>
	/// CI変化通知メッセージを送信したノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 送信元の領域を示す値を取得します。
	/// </summary>
	public readonly CommonTypeEnum CommonType;

	/// <summary>
	/// 送信元のCI通信領域を取得します。
	/// </summary>
	public readonly CommonArea CommonArea;

	/// <summary>
	/// 引数を指定して、CommonChangedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal CommonChangedEventArgs( byte nNodeNo, CommonTypeEnum nCommonType, CommonArea oCommonArea )
		: base()
	{
		// From NotifyCommonRefresh, CommonArea holds only the overlap between the refreshed area
		// and CommonChange. The address and size of an area not flagged in CommonType are 0.
		this.NodeNo = nNodeNo;
		this.CommonType = nCommonType;
		this.CommonArea = oCommonArea;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// CommonArea is compared with its own Equals, so equality also depends on how that class
		// defines it.
		return this.NodeNo.Equals(((CommonChangedEventArgs)obj).NodeNo) &&
			this.CommonType.Equals(((CommonChangedEventArgs)obj).CommonType) &&
			this.CommonArea.Equals(((CommonChangedEventArgs)obj).CommonArea);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// Common1TagDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class Common1TagEventArgs : EventArgs
{
	/// <summary>
	/// 共有変数1タグの添え字を取得します。
	/// </summary>
	public readonly ushort TagIndex;

	/// <summary>
	/// 共有変数1タグの値が変化した共有変数1領域の変更後のルール(データ値と閾値の比較)を取得します。
	/// </summary>
	public readonly bool NowValue;

	/// <summary>
	/// 引数を指定して、Common1TagEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal Common1TagEventArgs( ushort nTagIndex, bool bNowValue )
		: base()
	{
		// TagIndex is the tag's position in Common1Tags. NowValue is the bit value that was still
		// present when the tag's delay ended.
		this.TagIndex = nTagIndex;
		this.NowValue = bNowValue;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when the same tag index reports the same bit value.
		return this.TagIndex.Equals(((Common1TagEventArgs)obj).TagIndex) &&
			this.NowValue.Equals(((Common1TagEventArgs)obj).NowValue);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// Common2TagDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class Common2TagEventArgs : EventArgs
{
	/// <summary>
	/// 共有変数2タグの添え字を取得します。
	/// </summary>
	public readonly ushort TagIndex;

	/// <summary>
	/// 共有変数2タグの値が変化した共有変数2領域の変更後のデータ値を取得します。
	/// </summary>
	public readonly ushort NowValue;

	/// <summary>
	/// 引数を指定して、Common2TagEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal Common2TagEventArgs( ushort nTagIndex, ushort nNowValue )
	{
		// NowValue is the word read on the tick the delay ended, which equals the value captured
		// at the trigger.
		this.TagIndex = nTagIndex;
		this.NowValue = nNowValue;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when tag index and word value both match; tag 2 reporting 101 twice gives equal
		// instances.
		return this.TagIndex.Equals(((Common2TagEventArgs)obj).TagIndex) &&
			this.NowValue.Equals(((Common2TagEventArgs)obj).NowValue);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// BlockChangedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class BlockChangedEventArgs : EventArgs
{
	/// <summary>
	/// ワードブロックが変化した場合はtrue。バイトブロックが変化した場合はfalse。
	/// </summary>
	public readonly bool WordBlock;

	/// <summary>
	/// 開始アドレスを取得します。
	/// </summary>
	public readonly uint StartAddress;

	/// <summary>
	/// 変化したバイト数を取得します。
	/// </summary>
	public readonly uint Size;

	/// <summary>
	/// 引数を指定して、BlockChangedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal BlockChangedEventArgs( bool bWordBlock, uint nStartAddress, uint nSize )
	{
		// WordBlock is false from NotifyReqWriteByteBlock and true from NotifyWriteWordBlock.
		// StartAddress and Size are the library's request values, and the event is raised only
		// after the data was copied into the control's block.
		this.WordBlock = bWordBlock;
		this.StartAddress = nStartAddress;
		this.Size = nSize;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All three fields must match.
		return this.WordBlock.Equals(((BlockChangedEventArgs)obj).WordBlock) &&
			this.StartAddress.Equals(((BlockChangedEventArgs)obj).StartAddress) &&
			this.Size.Equals(((BlockChangedEventArgs)obj).Size);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// LogClearedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LogClearedEventArgs : EventArgs
{
	/// <summary>
	/// LogClearedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	public LogClearedEventArgs()
		: base()
	{
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// With no fields to compare, any two LogClearedEventArgs instances are equal.
		return true;
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// SendCompletedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class SendCompletedEventArgs : EventArgs
{
	/// <summary>
	/// 送信完了したメッセージの送信先のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 送信完了したメッセージの送信履歴番号を取得します。0はユーザメッセージではありません。
	/// </summary>
	public readonly ushort MessageNo;

	/// <summary>
	/// 引数を指定して、SendCompletedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal SendCompletedEventArgs( byte nNodeNo, ushort nMessageNo )
		: base()
	{
		// NodeNo and MessageNo are stored as reported by the library.
		this.NodeNo = nNodeNo;
		this.MessageNo = nMessageNo;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node and message number both match.
		return this.NodeNo.Equals(((SendCompletedEventArgs)obj).NodeNo) &&
			this.MessageNo.Equals(((SendCompletedEventArgs)obj).MessageNo);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// MessageErrorDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class MessageErrorEventArgs : EventArgs
{
	/// <summary>
	/// メッセージ送信/受信でエラーが発生したメッセージの送信先/送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// メッセージ送信/受信でエラーが発生したメッセージの送信履歴番号を取得します。0はユーザメッセージ以外のメッセージです。
	/// </summary>
	public readonly ushort MessageNo;

	/// <summary>
	/// エラーの原因を示す値を取得します。
	/// </summary>
	public readonly MessageErrorNumberEnum Number;

	/// <summary>
	/// 引数を指定して、MessageErrorEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal MessageErrorEventArgs( byte nNodeNo, ushort nMessageNo, MessageErrorNumberEnum nNumber )
		: base()
	{
		// The three values are stored as reported by the library.
		this.NodeNo = nNodeNo;
		this.MessageNo = nMessageNo;
		this.Number = nNumber;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All three fields must match, so the same message failing for two different reasons gives
		// unequal instances.
		return this.NodeNo.Equals(((MessageErrorEventArgs)obj).NodeNo) &&
			this.MessageNo.Equals(((MessageErrorEventArgs)obj).MessageNo) &&
			this.Number.Equals(((MessageErrorEventArgs)obj).Number);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// BlockReadRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class BlockReadRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ブロック読込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ブロック読込に対する応答メッセージ内のバイトブロック/ワードブロックの区分を示す値を取得します。ワードブロックの場合はtrue。バイトブロックの場合はfalse。
	/// </summary>
	public readonly bool WordBlock;

	/// <summary>
	/// ブロック読込に対する応答メッセージの開始アドレスを取得します。
	/// </summary>
	public readonly uint Address;

	/// <summary>
	/// ブロック読込に対する応答メッセージのバイト数を取得します。
	/// </summary>
	public readonly ushort Size;

	/// <summary>
	/// ブロック読込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、BlockReadRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal BlockReadRepliedEventArgs( byte nNodeNo, bool bWordBlock, uint nAddress, ushort nSize, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Size is a ushort here, while the block read request methods take a uint size.
		this.NodeNo = nNodeNo;
		this.WordBlock = bWordBlock;
		this.Address = nAddress;
		this.Size = nSize;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Data is compared with FLnetObject.Equals, so replies that match in every header field
		// but carry different data are unequal.
		return this.NodeNo.Equals(((BlockReadRepliedEventArgs)obj).NodeNo) &&
			this.WordBlock.Equals(((BlockReadRepliedEventArgs)obj).WordBlock) &&
			this.Address.Equals(((BlockReadRepliedEventArgs)obj).Address) &&
			this.Size.Equals(((BlockReadRepliedEventArgs)obj).Size) &&
			this.Result.Equals(((BlockReadRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((BlockReadRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// BlockWriteRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class BlockWriteRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ブロック書込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ブロック書込に対する応答メッセージ内のバイトブロック/ワードブロックの区分を示す値を取得します。ワードブロックの場合はtrue。バイトブロックの場合はfalse。
	/// </summary>
	public readonly bool WordBlock;

	/// <summary>
	/// ブロック書込に対する応答メッセージの開始アドレスを取得します。
	/// </summary>
	public readonly uint Address;

	/// <summary>
	/// ブロック書込に対する応答メッセージのバイト数を取得します。
	/// </summary>
	public readonly ushort Size;

	/// <summary>
	/// ブロック書込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 書き込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、BlockWriteRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal BlockWriteRepliedEventArgs( byte nNodeNo, bool bWordBlock, uint nAddress, ushort nSize, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// The fields mirror BlockReadRepliedEventArgs, including the ushort Size.
		this.NodeNo = nNodeNo;
		this.WordBlock = bWordBlock;
		this.Address = nAddress;
		this.Size = nSize;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Same rule as for the read reply: all six fields, with Data compared by
		// FLnetObject.Equals.
		return this.NodeNo.Equals(((BlockWriteRepliedEventArgs)obj).NodeNo) &&
			this.WordBlock.Equals(((BlockWriteRepliedEventArgs)obj).WordBlock) &&
			this.Address.Equals(((BlockWriteRepliedEventArgs)obj).Address) &&
			this.Size.Equals(((BlockWriteRepliedEventArgs)obj).Size) &&
			this.Result.Equals(((BlockWriteRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((BlockWriteRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// NetParamReadRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class NetParamReadRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ネットワーク･パラメータ読込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ネットワーク･パラメータ読込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、NetParamReadRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal NetParamReadRepliedEventArgs( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the reply as reported: node, result and the data object.
		this.NodeNo = nNodeNo;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node, result and data all match.
		return this.NodeNo.Equals(((NetParamReadRepliedEventArgs)obj).NodeNo) &&
			this.Result.Equals(((NetParamReadRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((NetParamReadRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// NetParamWriteRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class NetParamWriteRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ネットワーク･パラメータ書込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ネットワーク･パラメータ書込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 書き込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、NetParamWriteRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal NetParamWriteRepliedEventArgs( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the reply to a network parameter write as reported.
		this.NodeNo = nNodeNo;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node, result and data all match.
		return this.NodeNo.Equals(((NetParamWriteRepliedEventArgs)obj).NodeNo) &&
			this.Result.Equals(((NetParamWriteRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((NetParamWriteRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// RunStopRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class RunStopRepliedEventArgs : EventArgs
{
	/// <summary>
	/// 運転/停止指令に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 運転指令の場合はtrue。停止指令の場合はfalse。
	/// </summary>
	public readonly bool RunCommand;

	/// <summary>
	/// 運転/停止指令に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、RunStopRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal RunStopRepliedEventArgs( byte nNodeNo, bool bRunCommand, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// RunCommand carries the command the reply refers to, so a handler can tell a RUN answer
		// from a STOP answer.
		this.NodeNo = nNodeNo;
		this.RunCommand = bRunCommand;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All four fields must match; a RUN and a STOP reply from the same node differ.
		return this.NodeNo.Equals(((RunStopRepliedEventArgs)obj).NodeNo) &&
			this.RunCommand.Equals(((RunStopRepliedEventArgs)obj).RunCommand) &&
			this.Result.Equals(((RunStopRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((RunStopRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// ProfileReadRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class ProfileReadRepliedEventArgs : EventArgs
{
	/// <summary>
	/// プロファイル読込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// プロファイル読込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、ProfileReadRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal ProfileReadRepliedEventArgs( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the profile reply as reported.
		this.NodeNo = nNodeNo;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node, result and data all match.
		return this.NodeNo.Equals(((ProfileReadRepliedEventArgs)obj).NodeNo) &&
			this.Result.Equals(((ProfileReadRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((ProfileReadRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// LogReadRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LogReadRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ログ読込に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ログ読込に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、LogReadRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal LogReadRepliedEventArgs( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the log reply as reported.
		this.NodeNo = nNodeNo;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node, result and data all match.
		return this.NodeNo.Equals(((LogReadRepliedEventArgs)obj).NodeNo) &&
			this.Result.Equals(((LogReadRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((LogReadRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// LogClearRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class LogClearRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ログ消去に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ログ消去に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、LogClearRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal LogClearRepliedEventArgs( byte nNodeNo, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the log-clear reply as reported.
		this.NodeNo = nNodeNo;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node, result and data all match.
		return this.NodeNo.Equals(((LogClearRepliedEventArgs)obj).NodeNo) &&
			this.Result.Equals(((LogClearRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((LogClearRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// MessageEchoRepliedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class MessageEchoRepliedEventArgs : EventArgs
{
	/// <summary>
	/// エコーバック読出に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 一致した場合はtrue。不一致の場合はfalse。
	/// </summary>
	public readonly bool MatchingResult;

	/// <summary>
	/// 読み込んだデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、MessageEchoRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal MessageEchoRepliedEventArgs( byte nNodeNo, bool bMatchingResult, FLnetObject oData )
		: base()
	{
		// MatchingResult is computed by FLnetCtrl.OnTimer as the received data's Equals with the
		// payload most recently passed to ReqEchoMessage. Data is the received payload.
		this.NodeNo = nNodeNo;
		this.MatchingResult = bMatchingResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equality also compares MatchingResult, so the same data judged against different sent
		// payloads can differ.
		return this.NodeNo.Equals(((MessageEchoRepliedEventArgs)obj).NodeNo) &&
			this.MatchingResult.Equals(((MessageEchoRepliedEventArgs)obj).MatchingResult) &&
			this.Data.Equals(((MessageEchoRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// UserMessageReceivedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class UserMessageReceivedEventArgs : EventArgs
{
	/// <summary>
	/// ユーザメッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ユーザメッセージの送信履歴番号を取得します。
	/// </summary>
	public readonly ushort MessageNo;

	/// <summary>
	/// 受信したデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、UserMessageReceivedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal UserMessageReceivedEventArgs( byte nNodeNo, ushort nMessageNo, FLnetObject oData )
		: base()
	{
		// MessageNo and Data are stored as received from the sending node.
		this.NodeNo = nNodeNo;
		this.MessageNo = nMessageNo;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All three fields must match.
		return this.NodeNo.Equals(((UserMessageReceivedEventArgs)obj).NodeNo) &&
			this.MessageNo.Equals(((UserMessageReceivedEventArgs)obj).MessageNo) &&
			this.Data.Equals(((UserMessageReceivedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// VendorMessageRequestedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class VendorMessageRequestedEventArgs : EventArgs
{
	/// <summary>
	/// ベンダメッセージ要求の送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	///ベンダメッセージ要求が一対多メッセージの場合はtrue。一対一メッセージの場合はfalse。
	/// </summary>
	public readonly bool Multi;

	/// <summary>
	/// ベンダメッセージ要求のベンダ名を取得します。
	/// </summary>
	public readonly FLnetObject VendorName;

	/// <summary>
	/// ベンダメッセージ要求のサブコードを取得します。
	/// </summary>
	public readonly FLnetObject SubCode;

	/// <summary>
	/// ベンダメッセージ要求のメッセージデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、VendorMessageRequestedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal VendorMessageRequestedEventArgs( byte nNodeNo, bool bMulti, FLnetObject oVendorName, FLnetObject oSubCode, FLnetObject oData )
		: base()
	{
		// FLnetCtrl.RepVendorMessage sends the answer to such a request, and only while
		// VendorMessageSupport is true.
		this.NodeNo = nNodeNo;
		this.Multi = bMulti;
		this.VendorName = oVendorName;
		this.SubCode = oSubCode;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All five fields must match; VendorName, SubCode and Data are compared with
		// FLnetObject.Equals.
		return this.NodeNo.Equals(((VendorMessageRequestedEventArgs)obj).NodeNo) &&
			this.Multi.Equals(((VendorMessageRequestedEventArgs)obj).Multi) &&
			this.VendorName.Equals(((VendorMessageRequestedEventArgs)obj).VendorName) &&
			this.SubCode.Equals(((VendorMessageRequestedEventArgs)obj).SubCode) &&
			this.Data.Equals(((VendorMessageRequestedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// VendorMessageRepliedVendorDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class VendorMessageRepliedEventArgs : EventArgs
{
	/// <summary>
	/// ベンダメッセージ要求に対する応答メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ベンダメッセージ要求に対する応答メッセージのベンダ名を取得します。
	/// </summary>
	public readonly FLnetObject VendorName;

	/// <summary>
	/// ベンダメッセージ要求に対する応答メッセージのサブコードを取得します。
	/// </summary>
	public readonly FLnetObject SubCode;

	/// <summary>
	/// ベンダメッセージ要求に対する応答メッセージの応答結果を示す値を取得します。
	/// </summary>
	public readonly ReplyMessageResultEnum Result;

	/// <summary>
	/// ベンダメッセージ要求に対する応答メッセージのメッセージデータのオブジェクトを取得します。
	/// </summary>
	public readonly FLnetObject Data;

	/// <summary>
	/// 引数を指定して、VendorMessageRepliedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal VendorMessageRepliedEventArgs( byte nNodeNo, FLnetObject oVendorName, FLnetObject oSubCode, ReplyMessageResultEnum nResult, FLnetObject oData )
		: base()
	{
		// Stores the fields of the vendor reply as reported by the library.
		this.NodeNo = nNodeNo;
		this.VendorName = oVendorName;
		this.SubCode = oSubCode;
		this.Result = nResult;
		this.Data = oData;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All five fields must match.
		return this.NodeNo.Equals(((VendorMessageRepliedEventArgs)obj).NodeNo) &&
			this.VendorName.Equals(((VendorMessageRepliedEventArgs)obj).VendorName) &&
			this.SubCode.Equals(((VendorMessageRepliedEventArgs)obj).SubCode) &&
			this.Result.Equals(((VendorMessageRepliedEventArgs)obj).Result) &&
			this.Data.Equals(((VendorMessageRepliedEventArgs)obj).Data);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// SlaveDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class SlaveEventArgs : EventArgs
{
	/// <summary>
	/// 追加されたSlaveノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 引数を指定して、SlaveEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal SlaveEventArgs( byte nNodeNo )
		: base()
	{
		// The same class is used for LinkInSlave, LinkOutSlave, InputDataChanged and
		// InputStatusChanged, so what NodeNo stands for depends on the event it arrives with.
		this.NodeNo = nNodeNo;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equality looks only at NodeNo, not at which of the four events carried the instance.
		return this.NodeNo.Equals(((SlaveEventArgs)obj).NodeNo);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// NetParamWriteRequestedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class NetParamWriteRequestedEventArgs : EventArgs
{
	/// <summary>
	/// ネットワーク･パラメータ書込メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのCI通信領域を取得します。
	/// </summary>
	public readonly CommonArea Common;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのノード名を取得します。
	/// </summary>
	public readonly string NodeName;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのCI通信領域の区分を取得します。CI通信領域の情報がある場合はtrue。ない場合はfalse。
	/// </summary>
	public readonly bool CommonFlg;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのノード名の区分を取得します。ノード名がある場合はtrue。ない場合はfalse。
	/// </summary>
	public readonly bool NodeNameFlg;

	/// <summary>
	/// 引数を指定して、NetParamWriteRequestedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal NetParamWriteRequestedEventArgs( byte nNodeNo, CommonArea oCommon, string sNodeName, bool bCommonFlg, bool bNodeNameFlg )
		: base()
	{
		// Raised by FLnetCtrl after TakeNetParam applied the values. NodeName is the string as
		// received, including any trailing pad characters that the control trims for its own copy.
		this.NodeNo = nNodeNo;
		this.Common = oCommon;
		this.NodeName = sNodeName;
		this.CommonFlg = bCommonFlg;
		this.NodeNameFlg = bNodeNameFlg;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All five fields must match; Common uses CommonArea.Equals and NodeName uses string
		// equality.
		return this.NodeNo.Equals(((NetParamWriteRequestedEventArgs)obj).NodeNo) &&
			this.Common.Equals(((NetParamWriteRequestedEventArgs)obj).Common) &&
			this.NodeName.Equals(((NetParamWriteRequestedEventArgs)obj).NodeName) &&
			this.CommonFlg.Equals(((NetParamWriteRequestedEventArgs)obj).CommonFlg) &&
			this.NodeNameFlg.Equals(((NetParamWriteRequestedEventArgs)obj).NodeNameFlg);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// RunStopRequestedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class RunStopRequestedEventArgs : EventArgs
{
	/// <summary>
	/// 運転/指令メッセージの送信元のノードのノード番号を取得します。
	/// </summary>
	public readonly byte NodeNo;

	/// <summary>
	/// 運転/指令メッセージの指令が運転の場合はtrue。停止の場合はfalse。
	/// </summary>
	public readonly bool RunCommand;

	/// <summary>
	/// 引数を指定して、RunStopRequestedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal RunStopRequestedEventArgs( byte nNodeNo, bool bRunCommand )
		: base()
	{
		// When this is raised, FLnetCtrl has already stored the command as its run mode.
		this.NodeNo = nNodeNo;
		this.RunCommand = bRunCommand;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when node and command both match.
		return this.NodeNo.Equals(((RunStopRequestedEventArgs)obj).NodeNo) &&
			this.RunCommand.Equals(((RunStopRequestedEventArgs)obj).RunCommand);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// MeasureChangedDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class MeasureChangedEventArgs : EventArgs
{
	/// <summary>
	/// 測定状態を示す値を取得します。
	/// </summary>
	public readonly MeasureStatusEnum Status;

	/// <summary>
	/// 自ノードから測定メッセージを送信し測定を開始した場合、終了した場合はtrue。他ノードから測定メッセージを受信し測定を開始した場合、終了した場合はfalse。
	/// </summary>
	public readonly bool Sender;

	/// <summary>
	/// 引数を指定して、MeasureChangedEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal MeasureChangedEventArgs( MeasureStatusEnum eStatus, bool bSender )
		: base()
	{
		// The same class serves MeasureTokenTimeChanged and MeasureDataLogChanged; the event it
		// arrives with tells which measurement changed.
		this.Status = eStatus;
		this.Sender = bSender;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equal when status and sender flag both match.
		return this.Status.Equals(((MeasureChangedEventArgs)obj).Status) &&
			this.Sender.Equals(((MeasureChangedEventArgs)obj).Sender);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// NetParamWriteRequestedFromSettingToolDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class NetParamWriteRequestedFromSettingToolEventArgs : EventArgs
{
	/// <summary>
	/// ネットワーク･パラメータ書込メッセージの送信元の設定ツールのIPアドレス(ドット形式文字列の値をUInt32にしたもの)を取得します。
	/// </summary>
	public readonly uint SettingToolAddr;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのCI通信領域を取得します。
	/// </summary>
	public readonly CommonArea Common;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのノード名を取得します。
	/// </summary>
	public readonly string NodeName;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのCI通信領域の区分を取得します。CI通信領域の情報がある場合はtrue。ない場合はfalse。
	/// </summary>
	public readonly bool CommonFlg;

	/// <summary>
	/// ネットワーク･パラメータ書込メッセージのノード名の区分を取得します。ノード名がある場合はtrue。ない場合はfalse。
	/// </summary>
	public readonly bool NodeNameFlg;

	/// <summary>
	/// デリゲートで設定可能な処理結果を取得または設定します。
	/// </summary>
	public RequestedMessageResultEnum Result;

	/// <summary>
	/// デリゲートで取得することが可能な、Control(マスタ)のリンク参加情報を取得します。
	/// </summary>
	public bool Join;

	/// <summary>
	/// 引数を指定して、NetParamWriteRequestedFromSettingToolEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal NetParamWriteRequestedFromSettingToolEventArgs( uint iSettingToolAddr, CommonArea oCommon, string sNodeName, bool bCommonFlg, bool bNodeNameFlg )
		: base()
	{
		// The setting tool's address is stored as given.
		this.SettingToolAddr = iSettingToolAddr;
		this.Common = oCommon;
		this.NodeName = sNodeName;
		this.CommonFlg = bCommonFlg;
		this.NodeNameFlg = bNodeNameFlg;
		// Disable is the default answer, so a handler that leaves Result unset declines the
		// request and FLnetCtrl takes none of the values.
		this.Result = RequestedMessageResultEnum.Disable;
		// Join starts false and is copied to the library's bJoin after the handler returns.
		this.Join = false;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Equality includes Result but not Join.
		return this.SettingToolAddr.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).SettingToolAddr) &&
			this.Common.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).Common) &&
			this.NodeName.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).NodeName) &&
			this.CommonFlg.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).CommonFlg) &&
			this.NodeNameFlg.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).NodeNameFlg) &&
			this.Result.Equals(((NetParamWriteRequestedFromSettingToolEventArgs)obj).Result);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// RunStopRequestedFromSettingToolDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class RunStopRequestedFromSettingToolEventArgs : EventArgs
{
	/// <summary>
	/// 運転/指令メッセージの送信元の設定ツールのIPアドレス(ドット形式文字列の値をUInt32にしたもの)を取得します。
	/// </summary>
	public readonly uint SettingToolAddr;

	/// <summary>
	/// 運転/指令メッセージの指令が運転の場合はtrue。停止の場合はfalse。
	/// </summary>
	public readonly bool RunCommand;

	/// <summary>
	/// デリゲートで設定可能な処理結果を取得または設定します。
	/// </summary>
	public RequestedMessageResultEnum Result;

	/// <summary>
	/// 引数を指定して、RunStopRequestedFromSettingToolEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal RunStopRequestedFromSettingToolEventArgs( uint iSettingToolAddr, bool bRunCommand )
		: base()
	{
		// The address and command are stored as given.
		this.SettingToolAddr = iSettingToolAddr;
		this.RunCommand = bRunCommand;
		// The default Disable leaves the control's run mode unchanged unless a handler sets
		// Enable.
		this.Result = RequestedMessageResultEnum.Disable;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// All three fields must match, including the handler's Result.
		return this.SettingToolAddr.Equals(((RunStopRequestedFromSettingToolEventArgs)obj).SettingToolAddr) &&
			this.RunCommand.Equals(((RunStopRequestedFromSettingToolEventArgs)obj).RunCommand) &&
			this.Result.Equals(((RunStopRequestedFromSettingToolEventArgs)obj).Result);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}

/// <summary>
/// SetIORequestedFromSettingToolDelegateデリゲートのデータを格納するクラスです。
/// </summary>
public class SetIORequestedFromSettingToolEventArgs : EventArgs
{
	/// <summary>
	/// IO設定メッセージの送受信先の設定ツールのIPアドレス(ドット形式文字列の値をUInt32にしたもの)を取得します。
	/// </summary>
	public readonly uint SettingToolAddr;

	/// <summary>
	/// IO設定(ノード番号1～8)情報を取得します。
	/// </summary>
	public readonly IOInfo[] IO;

	/// <summary>
	/// デリゲートで設定可能な処理結果を取得または設定します。
	/// </summary>
	public RequestedMessageResultEnum Result;

	/// <summary>
	/// 引数を指定して、SetIORequestedFromSettingToolEventArgsクラスのインスタンスを初期化します。
	/// </summary>
	internal SetIORequestedFromSettingToolEventArgs( uint iSettingToolAddr, IOInfo[] oIO )
		: base()
	{
		// The IO array is stored by reference, so the handler sees the same array the library
		// passed.
		this.SettingToolAddr = iSettingToolAddr;
		this.IO = oIO;
		// FLnetCtrl copies Result back to the library. The IO assignment itself is not stored in
		// the control, whatever the answer.
		this.Result = RequestedMessageResultEnum.Disable;
	}
	/// <summary>
	/// 指定されたObjectが、現在のObjectと等しいかどうかを判断します。
	/// </summary>
	/// <param name="obj">比較対象のObject。</param>
	/// <returns>指定したObjectが現在のObjectと等しい場合はtrue。それ以外の場合はfalse。</returns>
	public override bool Equals(object obj)
	{
		// nullと比較している場合か型が違う場合は、等価ではないので、falseを返す
		if (obj == null || !this.GetType().Equals(obj.GetType()))
		{
			return false;
		}

		// Array Equals is reference equality, so two instances holding equal but separate IOInfo
		// arrays are not equal.
		return this.SettingToolAddr.Equals(((SetIORequestedFromSettingToolEventArgs)obj).SettingToolAddr) &&
			this.IO.Equals(((SetIORequestedFromSettingToolEventArgs)obj).IO) &&
			this.Result.Equals(((SetIORequestedFromSettingToolEventArgs)obj).Result);
	}

	/// <summary>
	/// 対象オブジェクトのハッシュ関数として機能するハッシュ コードを返します。
	/// </summary>
	/// <returns>現在のインスタンスのハッシュコードを返します。</returns>
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
}
