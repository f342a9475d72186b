/// <summary>
/// Serializable queue order choice; RoundRobin is 1, Priority is 2.
/// </summary>
[System.Serializable]
public enum AdNetworkQueueType {
	RoundRobin = 1,
	Priority,
}
