namespace Ixdalin.VALMEMEX.Domain
{
	using System;
	using System.Text.RegularExpressions;

	public class PanelUserLoginId
	{
		private int m_UserLoginId;
		private PanelUser m_PanelUser;

		public PanelUserLoginId(string userLoginId, PanelUser user)
		{
			m_PanelUser = user;
			this.UserLoginIdString = userLoginId;
		}

		private int UserLoginIdLength
		{
			get
			{
				// Human users on a device take the device's visible digit count; everyone else
				// gets 6 digits.
				if (m_PanelUser == null || m_PanelUser.BelongsTo == null || m_PanelUser.AccountType != UserAccountTypes.Human)
				{
					// either the user belongs to no device or the user is not a human user: fallback to 6 digits
					return 6;
				}

				return m_PanelUser.BelongsTo.UserIdVisibleDigits;
			}
		}

		public virtual int UserLoginId
		{
			get { return m_UserLoginId; }
			set { this.UserLoginIdString = value.ToString(); }
		}

		public virtual string UserLoginIdString
		{
			get
			{
				// Example: id 42 with length 4 gives "0042".
				int length = this.UserLoginIdLength > 0 ? this.UserLoginIdLength : 6;
				string paddedLoginId = this.m_UserLoginId.ToString().PadLeft(length, '0');

				// Keeps only the rightmost UserLoginIdLength digits. With length 6, id 1234567
				// shows as "234567". A length of 0 falls back to 6 digits.
				return paddedLoginId.Remove(0, paddedLoginId.Length - length);
			}
			// Null or empty input skips the format checks, so it stores 0. The duplicate check
			// below is skipped for 0.
			set
			{
				int loginId = 0;
				if (!string.IsNullOrEmpty(value))
				{
					if (Regex.IsMatch(value, @"[^0-9]"))
					{
						// login code can only contain digits
						throw new ArgumentException(GlobalizedResourceManager.GetString("PanelUserLoginIdNonNumericException"));
					}

					// Leading zeros do not count toward the length. With length 4, "000123" is
					// accepted as 123.
					string trimmedLoginId = value.TrimStart('0');
					if (trimmedLoginId.Length > this.UserLoginIdLength && this.UserLoginIdLength > 0)
					{
						// login code is too long for currently associated panel type
						throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("PanelUserLoginIdTooLongException"), this.UserLoginIdLength));
					}

					// A length of 0 from the device falls back to the 6-digit limit.
					if (trimmedLoginId.Length > 6 && this.UserLoginIdLength == 0)
					{
						// login code is too long for currently associated panel type
						throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("PanelUserLoginIdTooLongException"), 6));
					}

					int.TryParse(value, out loginId);

					// Codes 0 to 3 are rejected, including forms with leading zeros such as
					// "0003".
					if ((loginId >= 0) && (loginId <= 3))
					{
						throw new ArgumentException(string.Format(GlobalizedResourceManager.GetString("InvalidPanelUserLoginIdException"), value));
					}
				}

				if (loginId != 0 && this.m_PanelUser != null && this.m_PanelUser.BelongsTo != null)
				{
					// Codes must be unique among the device's users, and the user itself is
					// excluded. A Blocklock owner gets its own message.
					PanelUser panelUser = m_PanelUser.BelongsTo.PanelUserListPP.Find(delegate(PanelUser u) { return (u != this.m_PanelUser) && (u.UserLoginId.UserLoginId == loginId); });
					if (panelUser != null)
					{
						if (panelUser.AccountType == UserAccountTypes.Blocklock)
						{
							// login code is not unique
							throw new ArgumentException(GlobalizedResourceManager.GetString("DuplicateBlocklockUserLoginIdException"));
						}
						else
						{
							// login code is not unique
							throw new ArgumentException(GlobalizedResourceManager.GetString("DuplicatePanelUserLoginIdException"));
						}
					}
				}

				// Only a real change marks the device's user data dirty.
				if (this.m_UserLoginId != loginId)
				{
					this.m_UserLoginId = loginId;
					if (this.m_PanelUser != null && this.m_PanelUser.BelongsTo != null)
					{
						this.m_PanelUser.BelongsTo.UserDatabaseObjectsDirty = true;
					}
					return;
				}
			}
		}

		internal virtual void AfterDeserialize(PanelUser panelUser)
		{
			this.m_PanelUser = panelUser;
		}

		/// <summary>
		/// This method has been introduced to be able to write unit test, which verify that interal logic after reading from a UDM file works.
		/// This method must never be used by any non-test code.
		/// </summary>
		/// <param name="userLoginId">user login id</param>
		public void SetUserLoginIdBypassingValidations(string userLoginId)
		{
			// No digit, length or uniqueness checks run, and the dirty flag is not set. Unparsable
			// input leaves 0.
			int.TryParse(userLoginId, out this.m_UserLoginId);
		}

		public override string ToString()
		{
			return UserLoginIdString;
		}
	}
}
