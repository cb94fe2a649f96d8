/*
 * Parses the whole file again on each call. A missing file or malformed XML throws from Load
 * instead of returning null.
 */
using System;
using System.Xml;

namespace CYBEMEX.Feature
{
	/// <summary>
	/// 读取XML配置文件
	/// </summary>
	public class XMLHelper
	{
		/// <summary>
		/// 返回xpath找到的第一个节点，没有则返回null
		/// </summary>
		public static XmlNode GetXmlNodeByXpath(string xmlFileName, string xpath)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlFileName);
			return xmlDoc.SelectSingleNode(xpath);
		}
	}
}
