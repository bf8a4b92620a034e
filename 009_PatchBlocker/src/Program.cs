using System;
using System.Collections.Generic;
using UnifiedTools;
using UnifiedTools_CS;

namespace PatchBlocker
{
  class Program {
    /***
     * Help and parameters for patchblocker
     * Must have at least product, and patch as parameters
     * If blocks is present, a patch will be added as a blocker
     * If unblocks is present, a patch will be removed as a blocker
     * Also patchblocker has the option to remove and add patches
     * directly to and from the list of installed patches.
     */
    static int Main(string[] args) {
      string product = null;
      string blocks = null;
      string unblocks = null;
      string patch = null;
      string removeString = null;
      string addString = null;

      // parse all arguments
      foreach (string arg in args) {
        if (arg.StartsWith("product=")) {
          // check for product
          product = arg.Substring("product=".Length);
        } else if (arg.StartsWith("blocks=")) {
          // check for patches to block (list)
          blocks = arg.Substring("blocks=".Length);
        } else if (arg.StartsWith("unblocks=")) {
          // check for patches to unblock (list)
          unblocks = arg.Substring("unblocks=".Length);
        } else if (arg.StartsWith("remove")) {
          // check for remove patch
          removeString = arg.Substring("remove".Length);
        } else if (arg.StartsWith("add")) {
          // check for added patch
          addString = arg.Substring("add".Length);
        } else if (arg.StartsWith("patch=")) {
          // check for patch
          patch = arg.Substring("patch=".Length);
        }
      }

      // if not enough arguments were passed, print the help
      if (patch == null || product == null
        || (blocks != null && unblocks != null)) {
        // print help
        Console.WriteLine("PatchBlocker");
        Console.WriteLine("Block or unblocks patches for backwards and forwards compatibility");
        Console.WriteLine("");
        Console.WriteLine("Usage: PatchBlocker \"product=PRODUCT\" \"patch=PATCHINDEX\" (\"blocks=BLOCKLIST\")|(\"unblocks=BLOCKLIST\")|(\"remove\")|(\"add\")");
        Console.WriteLine("");
        // Print supported products
        Console.Write("Available products: ");
        Console.WriteLine(string.Join(", ", InstallationManager.Instance.UnifiedProducts));
        Console.WriteLine("");
        // Print supported patches
        Console.Write("Available patches: ");
        Console.WriteLine(string.Join(", ", Enum.GetNames(typeof(UnifiedTools_CS.PatchProductInfo.PatchEnum))));
        Console.WriteLine("");
        // examples on usage
        Console.WriteLine("Example:");
        Console.WriteLine(" Check if a patch is blocked:");
        Console.WriteLine("  PatchBlocker \"product=SimDesigner\" \"patch=ELO_1_1\" ");
        Console.WriteLine(" Used by a new patch that blocks previous patches:");
        Console.WriteLine("  PatchBlocker \"product=SimDesigner\" \"patch=ELO_1_1\" \"blocks=VCA,MU\" ");
        Console.WriteLine(" The same patch unblocking the same patches:");
        Console.WriteLine("  PatchBlocker \"product=SimDesigner\" \"patch=ELO_1_1\" \"unblocks=VCA,MU\"");
        Console.WriteLine(" The same patch removing itself (does not unblock, only remove name):");
        Console.WriteLine("  PatchBlocker \"product=SimDesigner\" \"patch=ELO_1_1\" remove");
        Console.WriteLine("");
        // missing requirements
        if (patch == null) {
          Console.WriteLine("! You must enter an patch name");
        }
        if (product == null) {
          Console.WriteLine("! You must enter an product name");
        }
        return 1;
      }

      if (blocks != null || unblocks != null) {
        // Block or unblock some patches

        if (blocks != null) {
          Console.WriteLine("Adding blocks");
          Console.WriteLine("Patch " + patch + " blocks " + blocks);
        }
        else {
          Console.WriteLine("Removing blocks");
          Console.WriteLine("Patch " + patch + " unblocks " + unblocks);
        }

        UnifiedTools.InstallationManager.InstallationEnum installationEnum;
        try {
          // parse products
          installationEnum = (UnifiedTools.InstallationManager.InstallationEnum)Enum.Parse(typeof(UnifiedTools.InstallationManager.InstallationEnum), product);
        }
        catch {
          Console.WriteLine("! Unknown product " + product);
          return 1;
        }

        PatchProductInfo.PatchEnum patchEnum;
        try {
          // parse patch
          patchEnum = (PatchProductInfo.PatchEnum)Enum.Parse(typeof(PatchProductInfo.PatchEnum), patch);
        }
        catch {
          Console.WriteLine("! Unknown patch " + patch);
          return 1;
        }

        List<PatchProductInfo.PatchEnum> blockList = new List<PatchProductInfo.PatchEnum>();
        // parse list of blocked or unblocked
        foreach (string blockWrite in (blocks ?? unblocks).Split(',')) {
          if (blockWrite == "") {
            continue;
          }
          PatchProductInfo.PatchEnum blockPatchEnum;
          try {
            // parse each block or unblock
            blockPatchEnum = (PatchProductInfo.PatchEnum)Enum.Parse(typeof(PatchProductInfo.PatchEnum), blockWrite.Trim());
          }
          catch {
            Console.WriteLine("! Unknown patch " + blockWrite);
            return 1;
          }
          // add to block list
          blockList.Add(blockPatchEnum);
        }

        // set the list as blocked or unblocked in Unified Tools
        InstallationManager.Instance.SetPatchBlocked(installationEnum,
          patchEnum, blockList, blocks != null);
        return 0;

      } else if (removeString != null) {
        // Remove the patch itself
        InstallationManager.InstallationEnum installationEnumRemove;
        try {
          // parse products
          installationEnumRemove = (UnifiedTools.InstallationManager.InstallationEnum)Enum.Parse(typeof(UnifiedTools.InstallationManager.InstallationEnum), product);
        }
        catch {
          Console.WriteLine("! Unknown product " + product);
          return 1;
        }

        PatchProductInfo.PatchEnum patchEnumRemove;
        try {
          // parse patch
          patchEnumRemove = (PatchProductInfo.PatchEnum)Enum.Parse(typeof(PatchProductInfo.PatchEnum), patch);
        }
        catch {
          Console.WriteLine("! Unknown patch " + patch);
          return 1;
        }

        Console.WriteLine("Removing the patch named " + patch + " from " + product);
        Console.WriteLine("Note: Does not unblock other patches");
        UnifiedTools.InstallationManager.Instance.SetPatchRemoved(installationEnumRemove,
          patchEnumRemove);
        return 0;

      } else if (addString != null) {
        // Add the patch itself
        InstallationManager.InstallationEnum installationEnumAdd;
        try {
          // parse products
          installationEnumAdd = (UnifiedTools.InstallationManager.InstallationEnum)Enum.Parse(typeof(UnifiedTools.InstallationManager.InstallationEnum), product);
        }
        catch {
          Console.WriteLine("! Unknown product " + product);
          return 1;
        }

        PatchProductInfo.PatchEnum patchEnumAdd;
        try {
          // parse patch
          patchEnumAdd = (PatchProductInfo.PatchEnum)Enum.Parse(typeof(PatchProductInfo.PatchEnum), patch);
        }
        catch {
          Console.WriteLine("! Unknown patch " + patch);
          return 1;
        }

        Console.WriteLine("Adding the patch named " + patch + " from " + product);
        Console.WriteLine("Note: Does not block other patches");
        UnifiedTools.InstallationManager.Instance.SetPatchAdded(installationEnumAdd,
          patchEnumAdd);
        return 0;

      } else {
        // check if the patch is blocked
        InstallationManager.InstallationEnum installationEnumIs;
        try {
          // parse products
          installationEnumIs = (UnifiedTools.InstallationManager.InstallationEnum)Enum.Parse(typeof(UnifiedTools.InstallationManager.InstallationEnum), product);
        }
        catch {
          Console.WriteLine("! Unknown product " + product);
          return 1;
        }

        PatchProductInfo.PatchEnum patchEnumIs;
        try {
          // parse patch
          patchEnumIs = (PatchProductInfo.PatchEnum)Enum.Parse(typeof(PatchProductInfo.PatchEnum), patch);
        }
        catch {
          Console.WriteLine("! Unknown patch " + patch);
          return 1;
        }

        // and write to console
        if (InstallationManager.Instance.IsPatchBlocked(installationEnumIs,
          patchEnumIs)) {
          Console.WriteLine("Patch is BLOCKED");
          return 1;
        } else {
          Console.WriteLine("Patch is not blocked");
          return 0;
        }
      }
    }
  }
}
