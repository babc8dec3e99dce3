/*
 * Mirrors ZyStoreTasteTemp field for field under uppercase names: product, taste, status, formula
 * type, order, cornet and posting date. Only the posting date is not a string.
 */
using System;

namespace PosCommons.Model.ProductModel
{
	public class ZyStoreTasteTempModel
	{
		public string PRODUCT_ID
		{
			get;
			set;
		}

		public string PRODUCT_NAME
		{
			get;
			set;
		}

		public string TASTE
		{
			get;
			set;
		}

		public string STATUS
		{
			get;
			set;
		}

		public string FORMULA_TYPE
		{
			get;
			set;
		}

		public string ORDER_ID
		{
			get;
			set;
		}

		public string CORNET
		{
			get;
			set;
		}

		public DateTime POSTING_DATE
		{
			get;
			set;
		}
	}
}
