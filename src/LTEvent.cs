using UnityEngine;



/// <summary>
/// A class used to describe an event, containing its ID and data.
/// </summary>
public class LTEvent {
    /// <summary>
    /// The ID of the event to be described.
    /// </summary>
	public int id;
    /// <summary>
    /// The data of the event to be described.
    /// </summary>
    public object data;
    /// <summary>
    /// Creates an instance of an event.
    /// </summary>
    /// <param name="id">The ID of the event.</param>
    /// <param name="data">The event data.</param>
    public LTEvent( int id, object data ) { this.id = id; this.data = data; }
}
