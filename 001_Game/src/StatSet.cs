using System.Collections.Generic;

// One strength tier as the equipment tips show it: part and level names, the attributes it grants (name and value
// by the same index) and its description.
public class StatSet
{
	public string partName = string.Empty;
	public string levelName = string.Empty;
	public string des = string.Empty;
	public List<string> attrs = new List<string>();
	public List<float> attrValues = new List<float>();

	public string GetPartName() { return partName; }
	public string GetLevelName() { return levelName; }
	public List<string> GetAttr() { return attrs; }
	public List<float> GetAttrValue() { return attrValues; }
	public string GetDes() { return des; }
}
