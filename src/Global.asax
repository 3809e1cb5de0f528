<%@ Application Inherits="vbStateNEvents.Global" %>
