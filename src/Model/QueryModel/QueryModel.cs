using System;
using System.Collections.Generic;
namespace PosCommons.Model.QueryModel
{
	/// <summary>
	/// 条件查询模型
	/// </summary>
	public class QueryModel
	{
		//单据标题
		public string Title{get;set;}
		//单据模板
		public string Sql{get;set;}
		//单据参数信息
		public List<SearchPara> spList{get;set;}
	}
	/// <summary>
	/// 查询参数模型
	/// </summary>
	public class SearchPara
	{
		//文本名称
		public string Name{get;set;}
		//标签名称
		public string Lable{get;set;}
		//SQL中的变量类型
		public string Type{get;set;}
	}
}
