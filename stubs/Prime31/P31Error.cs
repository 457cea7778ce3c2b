// Stand-in for Prime31's P31Error: the error the social plugins hand to their failure events.
namespace Prime31
{
	public class P31Error { }
}
