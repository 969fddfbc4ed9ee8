/*
 * Serializable abstract base that gives every calendar entry its date.
 */
using System;
using Object = System.Object;

[Serializable]
public abstract class CalendarItem
{
	public DateTime dateTime;

	public CalendarItem(DateTime dateTime) {
		this.dateTime = dateTime;
	}
}
