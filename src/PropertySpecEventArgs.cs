namespace Syndication_Studio
{
	/// <summary>
	/// Represents the method that will handle the GetValue and
	/// SetValue events of a PropertySpec instance.
	/// </summary>
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

}
