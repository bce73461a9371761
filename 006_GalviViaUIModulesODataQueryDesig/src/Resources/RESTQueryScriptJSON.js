function ExecuteQuery(query) {
    // Runs the query against the organization's REST endpoint and asks for JSON.
    var context = (typeof GetGlobalContext != "undefined") ? GetGlobalContext() : Xrm.Page.context;
    var request = new XMLHttpRequest();
    request.open("GET", context.getServerUrl() + "/XRMServices/2011/OrganizationData.svc" + query, true);
    request.setRequestHeader("Accept", "application/json");
    request.setRequestHeader("Content-Type", "application/json; charset=utf-8");
    request.onreadystatechange = function () {
        if (this.readyState == 4) {
            request.onreadystatechange = null;
            if (this.status == 200) {
                // The records found: an array of objects, one property per selected attribute.
                var results = JSON.parse(this.responseText).d.results;
                alert(results.length + " record(s) found.");
            }
            else {
                alert("The query failed: " + this.statusText);
            }
        }
    };
    request.send();
}
