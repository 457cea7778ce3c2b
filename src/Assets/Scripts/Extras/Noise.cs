/// <summary>
/// Each call moves a random start point diagonally through Perlin noise by speed times frame time,
/// returning roughly -1 to 1.
/// </summary>
internal class Noise {

	private UnityEngine.Vector2 seed;
	private float speed;

	public Noise(float speed) {
		seed = new UnityEngine.Vector2(UnityEngine.Random.value, UnityEngine.Random.value);
		this.speed = speed;
	}

	public float Update() {
		seed += UnityEngine.Vector2.one * speed * UnityEngine.Time.deltaTime;
		return UnityEngine.Mathf.PerlinNoise(seed.x, seed.y) * 2f - 1f;
	}

}
