// Stands in for the UnbiasedTime plugin: the time is the system clock.
using System;

public class UnbiasedTime
{
	public static UnbiasedTime Instance { get; } = new UnbiasedTime();

	public DateTime Now()
	{
		return DateTime.Now;
	}
}
