public class VitalBuff
{
	public string id;
	public float value;

	public VitalBuff(float value)
	{
		this.value = value;
	}

	public VitalBuff(string id,float value)
	{
		this.id = id;
		this.value = value;
	}
}
