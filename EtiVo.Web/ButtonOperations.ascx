<%@ Control Language="c#" Codebehind="ButtonOperations.ascx.cs" AutoEventWireup="false" Inherits="EtiVo.Web.ButtonOperations" %>
<div>
<input type="submit" name="deleteShows" value="Delete, and encode again if it is on the TiVo" onclick="return ConfirmString('Are you sure you want to delete these shows?');" />
<input type="submit" name="deleteShowsSpec" value="Delete, and do not encode this recording again" onclick="return ConfirmString('Are you sure you want to delete these shows?');" />
<input type="submit" name="deleteShowsPerm" value="Delete, and never encode this show again" onclick="return ConfirmString('Are you sure you want to delete these shows?');" />
</div>
