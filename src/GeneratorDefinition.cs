/*
 * Plain data for a producer: price, output per second and availability.
 */
using UnityEngine;

public class GeneratorDefinition
{
	public string Name;
	public string ArtIconName;
	public long Price;
	public float ProductionPerSecond;
	public bool Available = true;
}
