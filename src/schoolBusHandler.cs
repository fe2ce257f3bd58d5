/// <summary>
/// The school bus that the Lizard drains; it behaves as the passenger bus does.
/// </summary>
public class schoolBusHandler : busController
{
}
