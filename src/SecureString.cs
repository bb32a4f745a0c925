/// <summary>
/// Holds a string that the game keeps out of plain sight. The game only ever makes one from a
/// string, for the store's merchant id.
/// </summary>
public class SecureString {
	readonly string value;

	SecureString(string value) {
		this.value = value;
	}

	public static explicit operator SecureString(string value) {
		return new SecureString(value);
	}
}
