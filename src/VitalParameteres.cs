using System.Collections.Generic;

public class VitalParameteres
{
	public Dictionary<string,Vital> Params = new Dictionary<string,Vital>();
}
