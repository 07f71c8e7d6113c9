/// <summary>
/// Formats a dollar and a euro amount to two decimals, "$" before and "€" after, with
/// current-culture separators.
/// </summary>
public class DolarEuro
{
	public double euro_d;
	public double dolar_d;

	public DolarEuro(double _dolar, double _euro)
	{
		dolar_d = _dolar;
		euro_d = _euro;
	}

	public string dolar
	{
		get
		{
			return "$" + dolar_d.ToString("F2");
		}
	}

	public string euro
	{
		get
		{
			return euro_d.ToString("F2") + "€";
		}
	}
}
