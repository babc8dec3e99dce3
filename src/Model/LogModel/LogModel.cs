using System;
namespace PosCommons.Model.LogModel
{
	/// <summary>
	/// 日志模型
	/// </summary>
	public class LogModel
	{
		//OPR_LOG_ID-ID
		public String oprLogId{get;set;}
		//OPR_TYPE_ID-类型
		public String oprTypeId{get;set;}
		//名称
		public String oprTypeName{get;set;}
		//PARTY_ID-人员
		public String partyId{get;set;}
		//COMPUTER-电脑标示
		public String computer{get;set;}
		//OPR_DETAIL-内容
		public String oprDetail{get;set;}
		//CREATED_STAMP-操作时间
		public String createdStamp{get;set;}
	}
}
