/*
 * Reads the model's "Model_ID" channel and wraps its first string as a description and its second
 * as an ID.
 */
using System;
using GALRILOR.Common;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard
{
	public class ModelDescriptionAndID
	{
		public string ModelDescription;
		public string ModelID;

		public ModelDescriptionAndID(string description, string id)
		{
			ModelDescription = description;
			ModelID = id;
		}

		/// <summary>
		/// Returns null with a user-facing reason when the channel is missing or cannot be read, so
		/// callers must check for null. On success, failureReason stays empty.
		/// </summary>
		public static ModelDescriptionAndID CreateFromModel(out string failureReason)
		{
			failureReason = string.Empty;

			string itemName = "Model_ID";
			if (!ELGenericItem.ItemExists(itemName))
			{
				failureReason = string.Format("The channel '{0}' doesn't exist in the model\n\nThe wizard cannot run.", itemName);
				return null;
			}

			var items = System.Tuple.Create<string, string, string, string>(string.Empty, string.Empty, string.Empty, string.Empty);
			if (!ELModelID.GetAllStrings(itemName, ref items))
			{
				failureReason = string.Format("The channel '{0}' exists, but the api cannot read its value.\n\nThe wizard cannot run.", itemName);
				return null;
			}

			string modelID = null;
			modelID = items.Item2;
			return new ModelDescriptionAndID(items.Item1, modelID);
		}
	}
}
