namespace DALMEZA.FLnetCtrl
{
	/// <summary>
	/// CommonArea、CommonTag、Common*Tagsのエラー番号[PC側内部でのみ使用]
	/// FLnetExceptionのパラメータ番号として渡すため、Const.Exception.ParamNoと同じ値のshort定数です。
	/// </summary>
	internal struct BaseErrorEnum
	{
		/// <summary>Common.Address1プロパティ設定エラー</summary>
		public const short SetAddress1Fault				= Const.Exception.ParamNo.CommonArea.Address1;
		/// <summary>Common.Size1プロパティ設定エラー</summary>
		public const short SetSize1Fault				= Const.Exception.ParamNo.CommonArea.Size1;
		/// <summary>Common.Address2プロパティ設定エラー</summary>
		public const short SetAddress2Fault				= Const.Exception.ParamNo.CommonArea.Address2;
		/// <summary>Common.Size2プロパティ設定エラー</summary>
		public const short SetSize2Fault				= Const.Exception.ParamNo.CommonArea.Size2;
		/// <summary>Common1Tagsプロパティ設定エラー</summary>
		public const short SetProperty1TagsFault		= Const.Exception.ParamNo.Property.Common1Tags;
		/// <summary>Common2Tagsプロパティ設定エラー</summary>
		public const short SetProperty2TagsFault		= Const.Exception.ParamNo.Property.Common2Tags;
		/// <summary>CommonTag.Enabledプロパティ設定エラー</summary>
		public const short SetPropertyEnabledFault		= Const.Exception.ParamNo.CommonTag.Enabled;
		/// <summary>CommonTag.TagNameプロパティ設定エラー</summary>
		public const short SetPropertyTagNameFault		= Const.Exception.ParamNo.CommonTag.TagName;
		/// <summary>CommonTag.Triggerプロパティ設定エラー</summary>
		public const short SetPropertyTriggerFault		= Const.Exception.ParamNo.CommonTag.Trigger;
		/// <summary>CommonTag.Addressプロパティ設定エラー(領域1)</summary>
		public const short SetPropertyAddressFault		= Const.Exception.ParamNo.CommonTag.Address1;
		/// <summary>CommonTag.Addressプロパティ設定エラー(領域2)</summary>
		public const short SetProperty2AddressFault		= Const.Exception.ParamNo.CommonTag.Address2;
		/// <summary>CommonTag.Bitプロパティ設定エラー</summary>
		public const short SetPropertyBitFault			= Const.Exception.ParamNo.CommonTag.Bit;
		/// <summary>CommonTag.Thresholdプロパティ設定エラー</summary>
		public const short SetPropertyThresholdFault	= Const.Exception.ParamNo.CommonTag.Threshold;
		/// <summary>CommonTag.DelayTimeプロパティ設定エラー</summary>
		public const short SetPropertyDelayTimeFault	= Const.Exception.ParamNo.CommonTag.DelayTime;
	}
}
