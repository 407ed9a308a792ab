// The header check box of a show table sets every box marked showCheckbox="true" to its own state.
function SetShowsCheck()
{
	var header = window.event ? window.event.srcElement : null;
	var boxes = document.getElementsByTagName("input");
	var checked = header ? header.checked : true;
	for (var i = 0; i < boxes.length; i++)
	{
		if (boxes[i].getAttribute("showCheckbox") == "true")
		{
			boxes[i].checked = checked;
		}
	}
}

function ConfirmString(text)
{
	return confirm(text);
}
